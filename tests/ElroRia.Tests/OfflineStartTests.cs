using System;
using System.IO;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.OfflineMode.Config;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.Start;
using Opencoding.CommandHandlerSystem;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>The offline start: no server, every request answered by the client's own fake replies.</summary>
	[Collection("Engine")]
	public class OfflineStartTests
	{
		private static MVCSContext s_context;

		/// <summary>As GameStart.Online(), with the offline context view and the asset files as the client's streaming assets.</summary>
		private static void Offline()
		{
			GameStart.Reset();
			Environment.SetEnvironmentVariable("ELRORIA_DATA", Directory.CreateTempSubdirectory("elroria").FullName);
			Environment.SetEnvironmentVariable("ELRORIA_STREAMING_ASSETS", Path.Combine(AppContext.BaseDirectory, "assets"));
			InitScene.Build(true);
			s_context = (MVCSContext)UnityEngine.Object.FindObjectOfType<OfflineHellraiserContextView>().context;
			bool lConnected = false;
			Get<ServerConnectionCallbacks>().OnConnectionComplete += () => lConnected = true;
			GameStart.RunUntil(() => lConnected);
		}

		private static T Get<T>()
		{
			return s_context.injectionBinder.GetInstance<T>();
		}

		[Fact]
		public void OfflineStartRegistersAndLogsInOnFakeReplies()
		{
			Offline();
			Assert.False(string.IsNullOrEmpty(Get<AccountDataModel>().PlayerId.ToString()));
			Assert.Equal(Get<VersionsModel>().CurrentClientVersion, Get<VersionsModel>().AssetsVersion);
		}

		[Fact]
		public void TypedCheatGoldGetsItsFakeReplyAndAnUnknownCheatIsRefused()
		{
			Offline();
			GeneralCallbacks lCallbacks = Get<GeneralCallbacks>();
			bool lDone = false;
			string lFailure = null;
			lCallbacks.CheatSuccessCallback.AddListener(() => lDone = true);
			lCallbacks.CheatFailCallback.AddListener(pError => lFailure = pError);

			CommandHandlers.Execute("cheat_gold");
			GameStart.RunUntil(() => lDone);
			CommandHandlers.Execute("cheat GiveAllHeroes");
			GameStart.RunUntil(() => lFailure != null);
			Assert.StartsWith("INVALID_PARAMETER", lFailure);
		}
	}
}
