/*
 * Starts the client with GameStart.Offline and checks what the fake replies leave behind. One test
 * checks the account's player id, the matching client and assets versions, and the way on to Home;
 * the other checks that a typed cheat is answered by success or by failure.
 */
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
		[Fact]
		public void OfflineStartRegistersOnFakeRepliesAndReachesHome()
		{
			GameStart.Offline();
			Assert.False(string.IsNullOrEmpty(GameStart.Get<AccountDataModel>().PlayerId.ToString()));
			Assert.Equal(GameStart.Get<VersionsModel>().CurrentClientVersion, GameStart.Get<VersionsModel>().AssetsVersion);
			GameStart.FirstBattleToHome();
		}

		[Fact]
		public void TypedCheatGoldGetsItsFakeReplyAndAnUnknownCheatIsRefused()
		{
			GameStart.Offline();
			GeneralCallbacks lCallbacks = GameStart.Get<GeneralCallbacks>();
			bool lDone = false;
			string lFailure = null;
			lCallbacks.CheatSuccessCallback.AddListener(() => lDone = true);
			lCallbacks.CheatFailCallback.AddListener(pError => lFailure = pError);

			// cheat_gold is awaited through CheatSuccessCallback, then the typed cheat with
			// GiveAllHeroes through CheatFailCallback, whose error text must begin with
			// INVALID_PARAMETER.
			CommandHandlers.Execute("cheat_gold");
			GameStart.RunUntil(() => lDone);
			CommandHandlers.Execute("cheat GiveAllHeroes");
			GameStart.RunUntil(() => lFailure != null);
			Assert.StartsWith("INVALID_PARAMETER", lFailure);
		}
	}
}
