using System;
using System.Linq;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Core.Config;
using ElroRia.Hellraiser.Home.Controllers;
using ElroRia.Hellraiser.Initialization;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using Opencoding.CommandHandlerSystem;
using strange.extensions.context.impl;
using TrackingServer;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace ElroRia.Tests
{
	/// <summary>The program's start, from the Init scene's root objects, against the server stand-in.</summary>
	[Collection("Engine")]
	public class StartTests
	{
		/// <summary>
		/// A new player registers, sees the intro and the first battle, whose skip button leads Home;
		/// the account's next start (the client's own reload) logs in and goes straight Home.
		/// </summary>
		[Fact]
		public void NewPlayersFirstBattleLeadsHomeAndTheNextStartLogsInStraightHome()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			Assert.True(GameStart.Get<CombatModel>().HasCombatEnded);
			long lPlayer = GameStart.Get<AccountDataModel>().PlayerId;
			CommandHandlers.Execute("Prefs_Save");
			TrackingInbox.Received.Clear();

			MVCSContext lNext = GameStart.Reload();
			GameStart.RunUntil(() => Object.FindObjectOfType<HomeController>() != null, 30);

			Assert.Equal(lPlayer, lNext.injectionBinder.GetInstance<AccountDataModel>().PlayerId);
			string[] lSteps = TrackingInbox.Received.Select(e => e.Value).OfType<Elroria.Core.Tracking.ClientFunnel>().Select(e => e.Gamestate_name).ToArray();
			Assert.Contains("PLAYER_LOGGED_IN", lSteps);
			Assert.DoesNotContain("REGISTER_DEFAULT_ACCOUNT", lSteps);
			Assert.DoesNotContain("INTRO_CINEMATIC_START", lSteps);
		}

		/// <summary>
		/// A stored password that the server doesn't match is refused through the client's error popup,
		/// whose OK leads to the account prompt.
		/// </summary>
		[Fact]
		public void WrongStoredPasswordIsRefusedWithTheErrorPopup()
		{
			GameStart.Online();
			AccountDataModel lAccount = GameStart.Get<AccountDataModel>();
			CommandHandlers.Execute("Account_LoadDetails " + lAccount.AccountDataVo.Mail + " " + lAccount.AccountDataVo.Name + " wrong " + lAccount.AccountDataVo.AccountHash);

			MVCSContext lNext = GameStart.Reload();
			UIManager lUi = lNext.injectionBinder.GetInstance<UIManager>();
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.ERROR_POPUP) != null && lUi.GetUIView(UiElementNames.ERROR_POPUP).IsInitialized);
			TrackingInbox.Received.Clear();
			lUi.GetUIView(UiElementNames.ERROR_POPUP).GetButtonByContainerName("OkButton").onClick.Invoke();

			// Only a wrong password keeps the stored account and prompts for it.
			Assert.Contains(TrackingInbox.Received.Select(e => e.Value).OfType<Elroria.Core.Tracking.ClientFunnel>(), e => e.Gamestate_name == "PROMPT_PLAYER_ACCOUNT");
		}
	}
}
