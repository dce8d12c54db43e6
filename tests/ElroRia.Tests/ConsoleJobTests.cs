/*
 * Runs console lines against the started client and checks what they change. Local tools such as
 * memory, SpeedUp and ForceChallenge act at once, while server cheats go through Cheat, which
 * waits on the cheat success callback. Shown polls the UI manager until a view exists and is
 * initialized. Most tests then advance frames with RunUntil until a callback or model value shows
 * the result.
 */
using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.AdventureMode.Challenges.Models;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.InfernalBot;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.Start;
using Opencoding.CommandHandlerSystem;
using UnityEngine;
using Xunit;
using AdventureModeChallengeType = ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallengeType;

namespace ElroRia.Tests
{
	/// <summary>The console's cheats and tools, typed at the running client, and the bot's popup.</summary>
	[Collection("Engine")]
	public class ConsoleJobTests
	{
		/// <summary>Types pLine at the console; then frames until the server has answered the cheat it sends.</summary>
		private static void Cheat(string pLine)
		{
			GeneralCallbacks lCallbacks = GameStart.Get<GeneralCallbacks>();
			bool lAnswered = false;
			// The listener is added before the line runs, so an answer that arrives during Execute
			// or the frames after it is not missed.
			lCallbacks.CheatSuccessCallback.AddListener(() => lAnswered = true);
			CommandHandlers.Execute(pLine);
			GameStart.RunUntil(() => lAnswered);
		}

		/// <summary>The view, once the client shows it and it is initialized.</summary>
		private static AViewController Shown(UIAssetDescriptionVO pView)
		{
			AViewController lView = null;
			// The assignment inside the condition keeps the last lookup so it can be returned, and
			// the null check comes first so IsInitialized is only read on a view that exists.
			GameStart.RunUntil(() => (lView = GameStart.Get<UIManager>().GetUIView(pView)) != null && lView.IsInitialized);
			return lView;
		}

		[Fact]
		public void ResetPayUserPutsThePrimeDayBackToANonPayUsersStart()
		{
			GameStart.Online();
			PrimeDay lPrimeDay = null;
			// The offers come in after going online, so frames run until the model holds a
			// PrimeDay; FirstOrDefault yields null until then.
			GameStart.RunUntil(() => (lPrimeDay = GameStart.Get<SpecialOffersModel>().Offers.OfType<PrimeDay>().FirstOrDefault()) != null);
			CommandHandlers.Execute("FakePrimeDayPay 1 200");
			// Checked with no frame run in between, so the fake payment updates the offer's
			// progress at once.
			Assert.Equal(200, lPrimeDay.HCProgress);

			Cheat("cheat_reset_payuser");
			// The reset goes through the server, so the progress falls back to 0 only after
			// frames; the remaining usages then equal the buy limit again.
			GameStart.RunUntil(() => lPrimeDay.HCProgress == 0);
			Assert.Equal(lPrimeDay.BuyLimit, lPrimeDay.RemainingUsages);
		}

		[Fact]
		public void QuestFinishProgressesTheQuestsConditionAndFinishesIt()
		{
			GameStart.Online();
			List<string> lFinished = new List<string>();
			GameStart.Get<AccountCallbacks>().OnFinishQuestCallback.AddListener((pProducts, pIds) => lFinished.AddRange(pIds));

			// Its condition progressed by the server's cheat (QuestProgress), the completed quest finished.
			CommandHandlers.Execute("QuestFinish quest.first_fight");
			GameStart.RunUntil(() => lFinished.Contains("quest.first_fight"));
			Assert.DoesNotContain(GameStart.Get<ActiveQuestManager>().GetCurrentActiveQuests(), pQuest => pQuest.Id == "quest.first_fight");
		}

		[Fact]
		public void TheAlliancesInactivityScanKicksAMemberWhoseLastLoginIsReset()
		{
			GameStart.Online();
			AccountCallbacks lCallbacks = GameStart.Get<AccountCallbacks>();
			AllianceModel lAlliance = GameStart.Get<AccountDataModel>().AllianceModel;
			// Starts at OK so the wait below ends on the first failure the info request reports.
			ErrorCodes lMine = ErrorCodes.OK;
			lCallbacks.OnGetAllianceInfoFailureCallback.AddListener(pError => lMine = pError);
			// The Guid in N format adds 32 hex digits, so each run creates its alliance under a
			// new name.
			AccountJobTests.Send(CreateAllianceServerCommand.CreateRequest(AllianceAccessType.open, "Asleep", "en-US", "Sleepers " + System.Guid.NewGuid().ToString("N"), 0, new AllianceCrestVO()));
			GameStart.RunUntil(() => lAlliance.Status == AllianceMemberStatus.member);

			// The login reset comes before the scan, and each cheat waits for the server's answer
			// before the next line runs.
			Cheat("ResetMyLogin");
			Cheat("ScanAllianceInactivity");
			AccountJobTests.Send(GetMyAllianceInfoServerCommand.CreateRequest());
			GameStart.RunUntil(() => lMine != ErrorCodes.OK);
			Assert.Equal(ErrorCodes.NOT_IN_A_ALLIANCE, lMine);
		}

		[Fact]
		public void MemoryPrintsTheLoadedObjectsAndWhatIsNewSinceTheLastCheck()
		{
			GameStart.Online();
			List<string> lLog = new List<string>();
			Application.LogCallback lListener = (pText, pTrace, pType) => lLog.Add(pText);
			Application.logMessageReceived += lListener;
			CommandHandlers.Execute("memory");
			// Created between the two checks, so the second report lists it as new.
			new GameObject("Fresh");
			CommandHandlers.Execute("memory");
			Application.logMessageReceived -= lListener;

			Assert.Contains("GameObject: ", lLog[0]);
			// The second check logs one message of several lines; exactly one of them starts with
			// the GameObject count, and it ends with the new object's name.
			Assert.EndsWith(", new: Fresh", lLog[1].Split('\n').Single(pLine => pLine.StartsWith("GameObject: ")));
		}

		[Fact]
		public void SpeedUpRunsTheBattleAtTheGivenSpeedUntilRemoved()
		{
			GameStart.Online();
			// The first battle of a new player.
			GameStart.RunUntil(() => GameStart.Get<CombatModel>().HasCombatStarted, 30);

			CommandHandlers.Execute("SpeedUp 2");
			EngineLoop.RunFrame();
			Assert.Equal(2f, Time.timeScale);
			CommandHandlers.Execute("RemoveSpeedUp");
			EngineLoop.RunFrame();
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void ForceChallengeSetsTheStagesChallenge()
		{
			GameStart.Online();
			CommandHandlers.Execute("ForceChallenge Normal 0 0 0 defeatStageFasterThanXTime 0 45");

			// Read with no frame run, so the forced challenge is in the stage's list as soon as
			// the line returns.
			ChallengeVO lChallenge = GameStart.Get<AdventureModeModel>().GetStageChallenges(new StageAddress(EAdventureMapDifficulty.Normal, 0, 0))[0];
			Assert.Equal(AdventureModeChallengeType.defeatStageFasterThanXTime, lChallenge.Type);
			Assert.Equal(45f, lChallenge.Time);
		}

		[Fact]
		public void BotsPopupAtHomeCannotRegisterAUsedMailAndLogsInWithAnEarlierBotsMail()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			string lUsed = GameStart.Get<AccountDataModel>().AccountDataVo.Mail;
			string lBot = "bot" + System.Guid.NewGuid().ToString("N") + "@bots.example";

			// Each start with --bot goes Home with the stored account; then its popup shows.
			GameStart.Reload(pBot: true);
			// First start: registering the player's own mail, which is already taken, brings up
			// the error popup.
			Shown(UiElementNames.BOT_INIT_POPUP);
			Taps.Type("emailInput", lUsed);
			Taps.Click("registerButton");
			AViewController lError = Shown(UiElementNames.ERROR_POPUP);
			// "Cannot register", a title that has no translation: the generic error title, with the error and the mail.
			Assert.Contains(lError.GetComponentsInChildren<UnityEngine.UI.Text>(true), pText => pText.text == "error (" + (int)ErrorCodes.MAIL_ALREADY_IN_USE + ") :: email = " + lUsed);

			GameStart.Reload(pBot: true);
			Shown(UiElementNames.BOT_INIT_POPUP);
			Taps.Type("emailInput", lBot);
			Taps.Click("registerButton");
			// Second start: the new mail registers and the bot runs until the engine quits.
			GameStart.RunUntil(() => EngineLoop.HasQuit, 30);

			// The popup's field holds the last bot's mail.
			BotLogger.CurrentLog = string.Empty;
			GameStart.Reload(pBot: true);
			Shown(UiElementNames.BOT_INIT_POPUP);
			Taps.Click("loginButton");
			GameStart.RunUntil(() => BotLogger.CurrentLog.Contains("Autotest done"), 30);
			// The login used the mail kept from the second start, so the account now carries that
			// bot's mail.
			Assert.Equal(lBot, GameStart.Get<AccountDataModel>().AccountDataVo.Mail);
		}
	}
}
