/*
 * Drives the debug console, preferences, restarts, the FPS overlay, localization, file and bundle
 * loading, the settings' download-all and the tracking funnel against a client started through
 * GameStart. Console lines go through Type, which listens to Unity's log only while
 * CommandHandlers.Execute runs, so it returns what the command logged synchronously. Answers that
 * come from the server are awaited through callbacks and RunUntil instead. Tests that restart use
 * GameStart.Reload, then wait for the same PlayerId before checking state that should have
 * survived. Funnel checks read TrackingInbox.Received, skipping what earlier tests left there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.Localization;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Core.Config;
using ElroRia.Hellraiser.FileLoading.Commands;
using ElroRia.Hellraiser.FileLoading.Enums;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.FileLoading.VOs;
using ElroRia.Hellraiser.FPSCounter;
using ElroRia.Hellraiser.InfernalBot;
using ElroRia.Hellraiser.Initialization;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.Tracking;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Settings;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using ElroRia.Start;
using Opencoding.CommandHandlerSystem;
using strange.extensions.context.impl;
using TrackingServer;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using DataProviders = ElroRia.Hellraiser.Common.DataProviders;

namespace ElroRia.Tests
{
	/// <summary>The tools around the running game: console, preferences, restart, FPS counter, localization, file loading, tracking.</summary>
	[Collection("Engine")]
	public class ToolsJobTests
	{
		/// <summary>
		/// Collects the log conditions of one Type call and is cleared at the start of each call.
		/// </summary>
		private readonly List<string> _log = new List<string>();

		private void Log(string pCondition, string pStackTrace, LogType pType)
		{
			_log.Add(pCondition);
		}

		private static MVCSContext Online()
		{
			return GameStart.Online();
		}

		/// <summary>Types pLine at the console and returns what it logged.</summary>
		private string Type(string pLine)
		{
			_log.Clear();
			// The handler is added for this call only and removed in finally, so a command that
			// throws still leaves no listener behind and later logs don't reach _log.
			Application.logMessageReceived += Log;
			try
			{
				CommandHandlers.Execute(pLine);
			}
			finally
			{
				Application.logMessageReceived -= Log;
			}
			// Several log lines come back joined by newlines; a command that logs nothing yields
			// an empty string.
			return string.Join("\n", _log);
		}

		[Fact]
		public void ConsoleCommandsShowTheGamesStateAndAnswerAnUnknownCommand()
		{
			Online();
			AccountDataModel lAccount = GameStart.Get<AccountDataModel>();

			Assert.Contains("Balancing Shared: 1.0.0", Type("version"));
			// The ids output may wrap the P of "Player" in bold tags, so the tags are stripped
			// before matching.
			Assert.Contains("Player ID: " + lAccount.PlayerId, Type("ids").Replace("<b>P</b>", "P"));
			Assert.Contains("Account_LoadDetails " + lAccount.AccountDataVo.Mail, Type("Account_ShowDetails"));
			Assert.Contains("status = none", Type("alliance_state"));
			Assert.Contains("You were exceptionized", Type("throw"));
			Assert.Equal("Cache was cleared", Type("cache_clear"));
			Assert.Equal("Unknown command: no_such_command", Type("no_such_command"));

			// clear deletes the stored account, which is checked through the now missing
			// AccountEmail preference key.
			Assert.Equal("Account data deleted.", Type("clear"));
			Assert.False(DataProviders.Things.Get<IAccountPreferenceModel>().HasKey(EPreferenceKey.AccountEmail));
		}

		[Fact]
		public void ConsoleCheatsAreAnsweredByTheServerAndAnUnknownCheatFails()
		{
			Online();
			GeneralCallbacks lCallbacks = GameStart.Get<GeneralCallbacks>();
			CashModel lCash = GameStart.Get<CashModel>();
			long lGold = lCash.GetAmount((int)CurrencyType.SC_CURR);
			int lSucceeded = 0;
			string lFailure = null;
			lCallbacks.CheatSuccessCallback.AddListener(() => lSucceeded++);
			lCallbacks.CheatFailCallback.AddListener(pError => lFailure = pError);

			// The text Type returns is ignored here, because the cheat's outcome arrives later
			// from the server and is counted through CheatSuccessCallback.
			Type("cheat_gold");
			GameStart.RunUntil(() => lSucceeded == 1);
			Type("cheat_energy");
			GameStart.RunUntil(() => lSucceeded == 2);
			// The server's currency push after the cheat reaches the client's model, as a player sees the gold.
			GameStart.RunUntil(() => lCash.GetAmount((int)CurrencyType.SC_CURR) == lGold + 10000);

			// A cheat the server doesn't know comes back through CheatFailCallback rather than the
			// success counter.
			Type("cheat NoSuchCheat");
			GameStart.RunUntil(() => lFailure != null);
			Assert.StartsWith("INVALID_PARAMETER", lFailure);
		}

		[Fact]
		public void PreferenceTypedAtTheConsoleOutlivesTheStartControllersRestart()
		{
			Online();
			long lPlayer = GameStart.Get<AccountDataModel>().PlayerId;
			// Prefs_SetString answers synchronously, so its confirmation is in the text Type
			// returns.
			Assert.Equal("'AccountLanguage' set to 'de-DE'", Type("Prefs_SetString AccountLanguage de-DE"));
			// A key that the preferences don't know fits no handler.
			Assert.StartsWith("Wrong arguments for Prefs_SetString", Type("Prefs_SetString NoSuchKey x"));

			// The new start logs in with the account that the preferences kept.
			AccountDataModel lAccount = GameStart.Reload().injectionBinder.GetInstance<AccountDataModel>();
			// Waiting for the same PlayerId confirms the new start has logged in before the
			// preference is read back.
			GameStart.RunUntil(() => lAccount.PlayerId == lPlayer);
			Assert.Equal("'AccountLanguage' = 'de-DE'", Type("Prefs_GetString AccountLanguage"));
		}

		[Fact]
		public void AStoredLanguageWithoutAShippedTranslationStartsWithTheFirstOne()
		{
			Online();
			long lPlayer = GameStart.Get<AccountDataModel>().PlayerId;
			// Polish is a language the player may choose, but no translation of it ships with the client.
			Type("Prefs_SetString AccountLanguage pl-PL");

			AccountDataModel lAccount = GameStart.Reload().injectionBinder.GetInstance<AccountDataModel>();
			GameStart.RunUntil(() => lAccount.PlayerId == lPlayer);
			// The English text is expected back even though pl-PL is the stored language.
			Assert.Equal("Yes", Localize.Text("general_yes_button"));
		}

		[Fact]
		public void FpsCommandShowsTheMeasuredFramesPerSecond()
		{
			Online();
			// The Init scene's stats overlay, its counter inactive until shown.
			StatsComponent lStats = UnityEngine.Object.FindObjectOfType<StatsDebugController>().GetComponentInChildren<StatsComponent>(true);
			// The component was found with includeInactive set to true, because the overlay starts
			// inactive.
			Assert.False(lStats.gameObject.activeSelf);

			Type("fps");
			// Runs ten frames so the overlay that fps switched on has frames to measure before its
			// text is read.
			for (int i = 0; i < 10; i++) EngineLoop.RunFrame();

			// The overlay must now be active and show 30 frames per second with two decimals.
			Assert.True(lStats.gameObject.activeSelf);
			// The engine stand-in's frames last 1/30 s each.
			Assert.Equal(30f.ToString("F2"), lStats.FpsCounterText.text);
		}

		[Fact]
		public void LanguageSwitchFromTheSettingsLoadsTheOtherTranslationBundleAndAnUnsupportedOneIsIgnored()
		{
			Online();
			LocaModel lLoca = GameStart.Get<LocaModel>();
			int lUpdated = 0;
			GameStart.Get<GeneralCallbacks>().LanguageUpdatedCallback.AddListener(() => lUpdated++);
			Assert.Equal("Yes", Localize.Text("general_yes_button"));

			// An unsupported language code leaves the current language at en-US.
			lLoca.ChangeLanguage("xx-XX");
			Assert.Equal("en-US", lLoca.CurrentLanguage);

			// Settings, its game tab's language button, the German entry of the list, and its confirmation.
			UIManager lUi = GameStart.Get<UIManager>();
			AViewController lSettings = lUi.Show(UiElementNames.SETTINGS_POPUP);
			GameStart.RunUntil(() => lSettings.IsInitialized);
			lSettings.GetWidgetInstance<TabbedContentWidgetController>().GetWidgetInstance<GameSettingsWidget>().GetButtonByContainerName("LanguageButton").onClick.Invoke();
			AViewController lLanguages = lUi.GetUIView(UiElementNames.LANGUAGE_SELECTION_POPUP);
			GameStart.RunUntil(() => lLanguages.IsInitialized);
			// The German entry is picked by its position in GetAvailableLanguages, so this relies
			// on the grid listing the languages in that same order.
			int lGerman = Array.IndexOf(lLoca.GetAvailableLanguages(), "de-DE");
			lLanguages.transform.Find("languagesGrid").GetComponentsInChildren<LanguageEntryView>()[lGerman].transform.Find("languageButton").GetComponent<Button>().onClick.Invoke();
			AViewController lConfirm = lUi.GetUIView(UiElementNames.LANGUAGE_CHANGE_CONFIRMATION_POPUP);
			GameStart.RunUntil(() => lConfirm.IsInitialized);
			lConfirm.GetButtonByContainerName("OkButton").onClick.Invoke();

			// One LanguageUpdatedCallback call is awaited before the text, the tracking model's
			// language and the stored preference are checked.
			GameStart.RunUntil(() => lUpdated == 1);
			Assert.Equal("Ja", Localize.Text("general_yes_button"));
			Assert.Equal("de-DE", DataProviders.Things.Get<TrackingModel>().CurrentLanguage);
			Assert.Equal("de-DE", DataProviders.Things.Get<IAccountPreferenceModel>().GetString(EPreferenceKey.AccountLanguage));
		}

		[Fact]
		public void MissingFileAndBundleAreReportedAndAShippedBundleLoads()
		{
			Online();
			AssetBundleModel lBundles = GameStart.Get<AssetBundleModel>();
			Exception lFileError = null;
			Exception lBundleError = null;
			bool lLoaded = false;

			// A path that doesn't exist. Only the fourth callback, the error handler, records
			// anything.
			FileRequestVO lRequest = new FileRequestVO("/no/such/file", "/no/such/file", null, EFileDownloadPriority.High, 0, false);
			GameStart.Get<FileRequestSignal>().Dispatch(lRequest, pResponse => { }, pResponse => { }, (pResponse, pError) => lFileError = pError);
			lBundles.DownloadAssets("no_such_bundle").Fail(pError => lBundleError = pError);
			lBundles.DownloadAssets("loca_de-DE").Then(() => lLoaded = true);
			// All three requests run at once, and the wait ends only when every one of them has
			// answered.
			GameStart.RunUntil(() => lFileError != null && lBundleError != null && lLoaded);

			Assert.Contains("Can't load asset bundle with url: /no/such/file", lFileError.Message);
			Assert.Equal("Could not find file version", lBundleError.Message);
			// The loaded German bundle yields its TextAsset under the de-DE name.
			Assert.NotNull(lBundles.Get<TextAsset>("de-DE", "loca_de-DE"));
		}

		/// <summary>The settings popup's game tab, as the player opens it, and its download-all button pressed.</summary>
		private static AViewController PressDownloadAll()
		{
			UIManager lUi = GameStart.Get<UIManager>();
			AViewController lSettings = lUi.Show(UiElementNames.SETTINGS_POPUP);
			GameStart.RunUntil(() => lSettings.IsInitialized);
			// Invokes the game tab's DownloadButton through its onClick, as a tap would, then
			// returns the popup that the click opened.
			lSettings.GetWidgetInstance<TabbedContentWidgetController>().GetWidgetInstance<GameSettingsWidget>().GetButtonByContainerName("DownloadButton").onClick.Invoke();
			return lUi.GetUIView(UiElementNames.DOWNLOAD_ALL_ASSETS_POPUP);
		}

		[Fact]
		public void DownloadAllFromTheSettingsGetsEveryBundleOfTheManifest()
		{
			Online();
			AssetBundleModel lBundles = GameStart.Get<AssetBundleModel>();
			// Precondition: after a plain start, some bundles of the manifest are not yet
			// downloaded.
			Assert.NotEmpty(lBundles.FileDataModel.GetAllNotDownloadedBundles());

			AViewController lPopup = PressDownloadAll();
			GameStart.RunUntil(() => lBundles.FileDataModel.GetAllNotDownloadedBundles().Length == 0);

			// The popup's OK button is active once every bundle has arrived.
			UIButton lOk = lPopup.GetButtonByContainerName("OkButton");
			Assert.True(lOk.gameObject.activeSelf);
			lOk.onClick.Invoke();
			// Unity's overloaded bool turns false once the popup's object is destroyed, so this
			// waits for the popup to close.
			GameStart.RunUntil(() => !lPopup);
		}

		[Fact]
		public void DownloadAllOfAMissingBundleOffersCancelAndRetry()
		{
			Online();
			UIManager lUi = GameStart.Get<UIManager>();
			// A shipped bundle is moved aside so its load fails during download-all. The finally
			// puts it back so that later tests in this collection still find it.
			string lBundle = Path.Combine(AppContext.BaseDirectory, "assets", "Win64", "shop_icons_gps_00000000000000000000000000000001");
			File.Move(lBundle, lBundle + ".away");
			try
			{
				AViewController lPopup = PressDownloadAll();
				ErrorPopup lError = null;
				GameStart.RunUntil(() => (lError = lUi.GetUIView<ErrorPopup>(UiElementNames.ERROR_POPUP)) != null && lError.IsInitialized);
				// Cancel on the error popup also closes the download popup.
				lError.GetButtonByContainerName("CancelButton").onClick.Invoke();
				GameStart.RunUntil(() => !lPopup);

				lPopup = PressDownloadAll();
				GameStart.RunUntil(() => (lError = lUi.GetUIView<ErrorPopup>(UiElementNames.ERROR_POPUP)) != null && lError.IsInitialized);
				// The file is put back before OK, so the retry that OK starts finds it and the
				// download completes.
				File.Move(lBundle + ".away", lBundle);
				lError.GetButtonByContainerName("OkButton").onClick.Invoke();
				GameStart.RunUntil(() => GameStart.Get<AssetBundleModel>().FileDataModel.GetAllNotDownloadedBundles().Length == 0);
				Assert.True(lPopup.GetButtonByContainerName("OkButton").gameObject.activeSelf);
			}
			finally
			{
				if (File.Exists(lBundle + ".away"))
				{
					File.Move(lBundle + ".away", lBundle);
				}
			}
		}

		[Fact]
		public void StartFunnelStepsReachTheTrackingServerInOrder()
		{
			// This starting count skips the events that earlier tests left in the inbox.
			int lFirst = TrackingInbox.Received.Count;
			Online();

			List<string> lSteps = TrackingInbox.Received.Skip(lFirst).Select(p => p.Value).OfType<Elroria.Core.Tracking.ClientFunnel>().Select(e => e.Gamestate_name).ToList();
			string[] lExpected = { "CLIENT_START", "SERVER_CONNECT", "ZONE_SELECTED", "LOCALIZATION_LOADING_END", "BALANCING_LOADING_END", "REGISTER_DEFAULT_ACCOUNT", "PLAYER_LOGGED_IN" };
			// Other steps and repeats are filtered out, so only the order of the first appearances
			// of the seven expected steps is compared.
			Assert.Equal(lExpected, lSteps.Where(lExpected.Contains).Distinct());
		}

		[Fact]
		public void PlayTimeFunnelEventReachesTheTrackingServerAfterHalfAMinuteOfSessionTime()
		{
			int lFirst = TrackingInbox.Received.Count;
			Online();
			GameStart.FirstBattleToHome();
			Func<Elroria.Core.Tracking.ClientFunnel> lPlayTime = () => TrackingInbox.Received.Skip(lFirst).Select(p => p.Value).OfType<Elroria.Core.Tracking.ClientFunnel>().FirstOrDefault(e => e.Gamestate_name == "PLAYTIME_0_5_MINUTE");
			Assert.Null(lPlayTime());
			// Session length in milliseconds when Home is reached; the upper bound is measured
			// from it.
			float lAtHome = DataProviders.Things.Get<TrackingModel>().SessionLengthMs;

			// Frames of 1/30 s each: half a minute after the first battle began, so before half a minute after Home
			// (give or take the one second between the session's timed tracking checks).
			GameStart.RunUntil(() => lPlayTime() != null, 60);
			// For example, with 20000 ms at Home, the event's session length must lie between
			// 30000 and 51000.
			Assert.InRange(lPlayTime().Session_length_ms, 30000, lAtHome + 31000);
		}

		[Fact]
		public void BotRegistersFromItsPopupReachesHomeAndRunsItsAutotest()
		{
			Online();
			GameStart.FirstBattleToHome();
			// Cleared so the asserted lines come only from the bot run below.
			BotLogger.CurrentLog = string.Empty;
			// The start's --bot on the next start, which logs in with the stored account and goes Home.
			GameStart.Reload(pBot: true);
			// The player's tap on the popup's random button (a new bot, the test that is on), once the
			// start has gone Home with the stored account and the popup shows.
			AViewController lPopup = null;
			// The popup is captured inside the condition so that IsInitialized is read from the
			// same instance that was found.
			GameStart.RunUntil(() => (lPopup = GameStart.Get<UIManager>().GetUIView(UiElementNames.BOT_INIT_POPUP)) != null && lPopup.IsInitialized);
			Taps.Click("randomButton");

			// The bot quits the program when its test has ended.
			GameStart.RunUntil(() => EngineLoop.HasQuit, 30);
			// Both lines must appear in the bot's log, which is written during the run that ends
			// with the quit.
			Assert.Contains("CheckResource :: Success", BotLogger.CurrentLog);
			Assert.Contains("Autotest done", BotLogger.CurrentLog);
		}
	}
}
