/*
 * Runs each mode from Home through the client's own signals and net commands against the
 * in-process game server that GameStart.Online starts. Each test listens on the client's callbacks
 * for the reply and pumps frames with GameStart.RunUntil until it arrives. Every test begins with
 * GameStart.Online, which starts a fresh server and client. Most tests pair a request the server
 * accepts with one it refuses, checking the error code passed to the fail callback. IsPlayer
 * matches a server UUID against the logged-in account's id.
 */
using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.AdventureMode.Challenges.Controllers;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.AdventureMode.Net.Commands;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Energy.Commands;
using ElroRia.Hellraiser.Energy.Models;
using ElroRia.Hellraiser.Energy.VOs;
using ElroRia.Hellraiser.Leaderboard.Commands;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.LeaderBoardCommon;
using ElroRia.Hellraiser.Net.Generated.PvpCommon;
using ElroRia.Hellraiser.PvP.Commands;
using ElroRia.Hellraiser.PvpRanking.Commands;
using ElroRia.Hellraiser.PvpRanking.Models;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.SagaMap.Commands;
using ElroRia.Hellraiser.TeamConfiguration.Commands;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AdventureModeDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.Start;
using GameServer;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>The modes entered from Home, each from the client's own signal against the server stand-in.</summary>
	[Collection("Engine")]
	public class ModesJobTests
	{
		[Fact]
		public void StartingAStageSpendsItsEnergyAndBringsItsChallengesAndAnUnknownStageIsRefused()
		{
			GameStart.Online();
			CombatModel lCombat = GameStart.Get<CombatModel>();
			EnergyVO lEnergy = GameStart.Get<EnergyModel>().AdventureModeEnergyVo;
			// The energy amount before the stage is kept; the spend is checked only after the
			// energy refresh below.
			int lEnergyBefore = lEnergy.Amount;

			// Stage 0 of world 0 on Normal, started with zero of both currency amounts.
			GameStart.Get<StartAdventureModeStageSignal>().Dispatch(new StageAddress(EAdventureMapDifficulty.Normal, 0, 0), new Currency(0, 0));
			GameStart.RunUntil(() => lCombat.CombatVO != null);
			Assert.Equal(ECombatMode.PVE, lCombat.Mode);
			Assert.Equal(new StageAddress(EAdventureMapDifficulty.Normal, 0, 0), lCombat.CombatVO.StageAddress);
			// The challenges controller is created by hand. RunUntil waits until Things reports
			// it, and only then are exactly three of its results expected to be incomplete.
			ChallengesController lChallenges = new UnityEngine.GameObject("Challenges").AddComponent<ChallengesController>();
			GameStart.RunUntil(() => Things.Has<ChallengesController>());
			Assert.Equal(3, lChallenges.GetChallangeResults().Count(pState => pState.DisplayState == EChallengeDisplayState.Incompleted));

			// The energy is compared only after the client asks the server for it again. The wait
			// ends on any drop, and then exactly the stage's EnterPrice must be gone.
			GameStart.Get<RequestEnergyPreServerSignal>().Dispatch();
			GameStart.RunUntil(() => lEnergy.Amount < lEnergyBefore);
			Assert.Equal(lEnergyBefore - GameStart.Get<AdventureModeModel>().GetStageVO(new StageAddress(EAdventureMapDifficulty.Normal, 0, 0)).EnterPrice, lEnergy.Amount);

			// Stage index 99 in the same world is refused, which shows as LastAttackedStageAddress
			// being null.
			GameStart.Get<StartAdventureModeStageSignal>().Dispatch(new StageAddress(EAdventureMapDifficulty.Normal, 0, 99), new Currency(0, 0));
			GameStart.RunUntil(() => GameStart.Get<AdventureModeModel>().LastAttackedStageAddress == null);
		}

		[Fact]
		public void AdventureMapButtonAtHomeShowsTheMapAndAWorldsStagesOfTheChosenDifficulty()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			// The map controller is looked up before Home's button is pressed, because its world
			// nodes are read below.
			AdventureModeController lMap = Object.FindObjectOfType<AdventureModeController>();
			UIManager lUi = GameStart.Get<UIManager>();
			AViewController lHome = null;
			GameStart.RunUntil(() => (lHome = lUi.GetUIView(UiElementNames.HOME_PANEL)) != null && lHome.IsInitialized);
			// The button's onClick is invoked directly instead of through Taps.
			lHome.GetButtonByContainerName("AdventureMapButton").onClick.Invoke();
			AViewController lPanel = null;
			GameStart.RunUntil(() => (lPanel = lUi.GetUIView(UiElementNames.ADVENTURE_MODE_PANEL)) != null && lPanel.IsInitialized);
			// Opening the map panel deactivates Home's panel object.
			Assert.False(lHome.gameObject.activeSelf);

			// The hard map's worlds are still locked; the normal map's first world opens on a tap.
			AdventureModeModel lModel = GameStart.Get<AdventureModeModel>();
			// Inactive children are included, and the first node is taken. Flipping the difficulty
			// toggles rebinds this same node to that difficulty's world, as the Assert.Same shows.
			AdventureModeWorldNode lNode = lMap.GetComponentsInChildren<AdventureModeWorldNode>(true)[0];
			lPanel.GetToggleByContainerName("HardToggle").isOn = true;
			Assert.Same(lModel.GetWorldVO(EAdventureMapDifficulty.Hard, 0), lNode.WorldVO);
			Assert.True(lNode.transform.Find("_lockedObjects").gameObject.activeSelf);
			lPanel.GetToggleByContainerName("NormalToggle").isOn = true;
			// With the Normal toggle back on, selecting the node's world index opens that world's
			// stage dialog.
			lMap.SelectWorld(lNode.WorldIndex);
			AdventureModeDialog lDialog = null;
			// Each expected row is stage ID + 1, the boss flag and the lock flag; for example,
			// stage ID 0, not a boss, unlocked gives "1 False False". The dialog's visible rows
			// must produce the same strings in the same order.
			GameStart.RunUntil(() => (lDialog = lUi.GetUIView<AdventureModeDialog>(UiElementNames.ADVENTURE_MODE_DIALOG)) != null && lDialog.IsInitialized);
			// A row per stage of the world: its number, boss and lock marks.
			Assert.Equal(lModel.GetWorldVO(EAdventureMapDifficulty.Normal, 0).Stages.Select(pStage => (pStage.ID + 1) + " " + pStage.IsBoss + " " + pStage.IsLocked), lDialog.transform.Find("_stageListScrollRect").GetComponent<ListScrollRect>().VisibleItems.Select(pRow =>
				pRow.obj.transform.Find("txtStageNumber").GetComponent<TMPro.TextMeshProUGUI>().text + " " + pRow.obj.transform.Find("_bossHighlight").gameObject.activeSelf + " " + pRow.obj.transform.Find("_lockedHighlight").gameObject.activeSelf));
		}

		[Fact]
		public void AWorldRewardIsCollectedOnceItsStarsAreOwned()
		{
			GameStart.Online();
			AdventureModeCallbacks lCallbacks = GameStart.Get<AdventureModeCallbacks>();
			WorldVO lWorld = GameStart.Get<AdventureModeModel>().GetWorldVO(EAdventureMapDifficulty.Normal, 0);
			// These stay null until the matching callback fires, which is what the waits below
			// poll for.
			ErrorCodes? lError = null;
			ConsolidatedRewardVO lReward = null;
			lCallbacks.AdventureModeCollectFailCallback.AddListener(pError => lError = pError);
			lCallbacks.AdventureModeCollectSuccessfulCallback.AddListener(pReward => lReward = pReward);

			// Normal world 0's first completion reward, requested before any stage is cleared,
			// must be refused with COMMON_NOT_ENOUGH_RESOURCES.
			GameStart.Get<SendProtoNetMessageSignal>().Dispatch(CollectAdventureModeRewardServerCommand.CreateRequest(lWorld, lWorld.WorldCompletionRewards[0]));
			GameStart.RunUntil(() => lError != null);
			Assert.Equal(ErrorCodes.COMMON_NOT_ENOUGH_RESOURCES, lError);

			bool lUnlocked = false;
			GameStart.Get<GeneralCallbacks>().CheatSuccessCallback.AddListener(() => lUnlocked = true);
			// The cheat runs through the client's command handler, and its success callback is the
			// cue to request the same reward again.
			Opencoding.CommandHandlerSystem.CommandHandlers.Execute("UnlockStage Normal 0 4");
			GameStart.RunUntil(() => lUnlocked);
			GameStart.Get<SendProtoNetMessageSignal>().Dispatch(CollectAdventureModeRewardServerCommand.CreateRequest(lWorld, lWorld.WorldCompletionRewards[0]));
			GameStart.RunUntil(() => lReward != null);
			// The reward must be a single currency whose count is ten times the reward's
			// StarsToComplete (for example, 3 stars give 30). The client's world model must then
			// mark it Collected.
			Assert.Equal(lWorld.WorldCompletionRewards[0].StarsToComplete * 10, lReward.consolidatedCurrencies.Single().count);
			Assert.True(lWorld.WorldCompletionRewards[0].Collected);
		}

		[Fact]
		public void TheTeamFormationIsSavedAndAnUnknownFormationIsRefused()
		{
			GameStart.Online();
			HeroesInventoryModel lHeroes = GameStart.Get<HeroesInventoryModel>();
			CharacterManagementCallbacks lCallbacks = GameStart.Get<CharacterManagementCallbacks>();
			int? lError = null;
			bool lSaved = false;
			lCallbacks.UpdateFormationFailCallback.AddListener(pError => lError = pError);
			lCallbacks.UpdateFormationSuccessCallback.AddListener(() => lSaved = true);
			// The change is made on a clone of formation 0. The assertions after the save read the
			// model's own formation, so they pass only if the saved result was applied to it.
			FormationVO lFormation = lHeroes.GetFormation(0).Clone(false);
			ActorDataModel lSecond = lFormation.GetHero(1);

			// The hero in position 1 moves to position 2: it is removed by server id and then
			// added at 2.
			lFormation.RemoveHero(lSecond.ServerID);
			lFormation.AddHero(2, lSecond);
			GameStart.Get<UpdateFormationPreServerSignal>().Dispatch(0, lFormation);
			GameStart.RunUntil(() => lSaved);
			Assert.Null(lHeroes.GetFormation(0).GetHero(1));
			// The formation must hold the very instance the inventory holds for that server id.
			Assert.Same(lHeroes.GetHero(lSecond.ServerID), lHeroes.GetFormation(0).GetHero(2));

			// Formation index 3 is refused with INVALID_PARAMETER; the fail callback passes the
			// code as an int, hence the cast.
			GameStart.Get<UpdateFormationPreServerSignal>().Dispatch(3, lFormation);
			GameStart.RunUntil(() => lError != null);
			Assert.Equal((int)ErrorCodes.INVALID_PARAMETER, lError);
		}

		[Fact]
		public void PvPOpponentsAreListedAttackedAndSkippedForHardCurrency()
		{
			GameStart.Online();
			PvPCallbacks lCallbacks = GameStart.Get<PvPCallbacks>();
			FightingPitDialogVO lList = null;
			ErrorCodes? lStartError = null;
			lCallbacks.UpdatePvPOpponentsSignal.AddListener(pList => lList = pList);
			lCallbacks.StartPvPCombatFailSignal.AddListener(pError => lStartError = pError);

			GameStart.Get<GetPvPOpponentsPreServerSignal>().Dispatch();
			GameStart.RunUntil(() => lList != null);
			Assert.Equal(5, lList.PvPOpponents.Count);
			Assert.Equal(1, lList.TierID);

			// An id that matches no listed opponent is refused with INVALID_PARAMETER, and only
			// after that is the first listed opponent attacked.
			GameStart.Get<StartPvPPreServerSignal>().Dispatch(new ElroRia.Hellraiser.Net.VOs.UUID(new UUID { mostSigBits = 1, leastSigBits = 2 }));
			GameStart.RunUntil(() => lStartError != null);
			Assert.Equal(ErrorCodes.INVALID_PARAMETER, lStartError);
			CombatModel lCombat = GameStart.Get<CombatModel>();
			GameStart.Get<StartPvPPreServerSignal>().Dispatch(new ElroRia.Hellraiser.Net.VOs.UUID(lList.PvPOpponents[0].accountId));
			GameStart.RunUntil(() => lCombat.CombatVO != null);
			Assert.Equal(ECombatMode.PVP, lCombat.Mode);

			// The cheat grants exactly the list's RefreshCost before the refresh is asked for; the
			// refreshed list is expected at tier 2.
			Opencoding.CommandHandlerSystem.CommandHandlers.Execute("cheat AddCurrency 2 " + lList.RefreshCost);
			// Clearing lList makes the wait below end only on the refreshed list, not on the one
			// already received.
			lList = null;
			GameStart.Get<RefreshPvPOpponentsPreServerSignal>().Dispatch();
			GameStart.RunUntil(() => lList != null);
			Assert.Equal(2, lList.TierID);
		}

		/// <summary>
		/// A PvP battle against a listed opponent runs the PvP tree to its end: the result is sent,
		/// answered, the battle ends on its panels, whose home button leads Home; a new team beats the
		/// first opponent (a match for it), which is then listed beaten.
		/// </summary>
		[Fact]
		public void PvPBattleRunsToItsEndAndEndsOnItsPanels()
		{
			GameStart.Online();
			FightingPitDialogVO lList = null;
			List<ErrorCodes> lAnswers = new List<ErrorCodes>();
			GameStart.Get<PvPCallbacks>().UpdatePvPOpponentsSignal.AddListener(pList => lList = pList);
			// Each end-of-combat answer is recorded, and the first one marks the battle as fought
			// to its end.
			GameStart.Get<CombatCallbacks>().EndCombatServerAnswerCallback.AddListener((pVictory, pError) => lAnswers.Add(pError));
			GameStart.Get<GetPvPOpponentsPreServerSignal>().Dispatch();
			GameStart.RunUntil(() => lList != null);
			UUID lOpponent = lList.PvPOpponents[0].accountId;

			GameStart.Get<StartPvPPreServerSignal>().Dispatch(new ElroRia.Hellraiser.Net.VOs.UUID(lOpponent));
			// The wait is for the server's answer to the battle result, not for the battle to
			// start, so the whole PvP fight runs inside this wait.
			GameStart.RunUntil(() => lAnswers.Count == 1);

			CombatModel lCombat = GameStart.Get<CombatModel>();
			Assert.Equal(ErrorCodes.OK, lAnswers[0]);
			Assert.Equal(ECombatMode.PVP, lCombat.Mode);
			// Exactly one side still has fighters alive, the heroes or the current wave; the next
			// line requires that side to be the heroes, with a victory.
			Assert.NotEqual(lCombat.Heroes.AliveCount() > 0, lCombat.CurrentWave.AliveCount() > 0);
			Assert.True(lCombat.Heroes.AliveCount() > 0 && lCombat.IsVictory);
			// Once the shared combat helper has brought the player Home, the opponent list is
			// requested again.
			CombatJobTests.EndsOnItsPanelsAndGoesHome(lCombat);
			lList = null;
			GameStart.Get<GetPvPOpponentsPreServerSignal>().Dispatch();
			GameStart.RunUntil(() => lList != null);
			// The opponent is matched on both halves of its UUID and must now be listed as
			// defeated.
			Assert.True(lList.PvPOpponents.First(pRow => pRow.accountId.leastSigBits == lOpponent.leastSigBits && pRow.accountId.mostSigBits == lOpponent.mostSigBits).defeated);
		}

		[Fact]
		public void PvPSeasonStatusDivisionsAndRankingsComeFromTheServer()
		{
			GameStart.Online();
			PvPCallbacks lCallbacks = GameStart.Get<PvPCallbacks>();
			// The ranking model is reached through AccountDataModel, and the status reply is
			// expected to fill it in.
			PvpRankingModel lRanking = GameStart.Get<AccountDataModel>().PvpRankingModel;
			bool lStatus = false;
			bool lDivisions = false;
			List<PvPRankListRow> lRows = null;
			ErrorCodes? lError = null;
			lCallbacks.OnPvpRankingGetCurrentStatusSuccessCallback.AddListener(() => lStatus = true);
			lCallbacks.PvpRankDivisionValuesUpdateSuccess.AddListener(() => lDivisions = true);
			lCallbacks.OnPvpRankingGetMyRankingSuccessCallback.AddListener(pRows => lRows = pRows);
			lCallbacks.OnPvpRankingGetMyRankingFailCallback.AddListener(pError => lError = pError);

			GameStart.Get<PvpRankingGetMyPvpStatusPreServerSignal>().Dispatch();
			GameStart.Get<PvpRankingUpdateDivisionValuesPreServerSignal>().Dispatch();
			// Both requests are in flight at once; the wait ends only after both success callbacks
			// have fired, in either order.
			GameStart.RunUntil(() => lStatus && lDivisions);
			Assert.Equal(3, lRanking.SeasonId);
			Assert.Contains(GameStart.Get<SpecialOffersModel>().Offers, pOffer => pOffer is PvPSeason);
			Assert.Equal(1000, lRanking.EloRanking);
			Assert.Equal(3, lRanking.SubRankId);
			Assert.Equal(1050, GameStart.Get<DivisionBalancingModel>().GetSubDivisionDefinitionByID(2).MinELO);

			GameStart.Get<PvpRankingGetTopPlayersPreServerSignal>().Dispatch();
			GameStart.RunUntil(() => lRows != null);
			Assert.Contains(lRows, pRow => IsPlayer(pRow.uuid));
			// The top-players list and the player's own ranking arrive through the same success
			// callback, so lRows is cleared between the two requests.
			lRows = null;
			GameStart.Get<PvpRankingGetMyRankingPreServerSignal>().Dispatch();
			GameStart.RunUntil(() => lRows != null);
			Assert.Contains(lRows, pRow => pRow.rank == lRanking.Rank);

			// For this new account, the alliance ranking request is refused with
			// ALLIANCE_NOT_FOUND.
			GameStart.Get<PvpRankingGetAllianceRankingPreServerSignal>().Dispatch();
			GameStart.RunUntil(() => lError != null);
			Assert.Equal(ErrorCodes.ALLIANCE_NOT_FOUND, lError);
		}

		[Fact]
		public void TheLeaderboardPageRanksThePlayerAmongTheTopEntries()
		{
			GameStart.Online();
			List<LeaderBoardEntry> lEntries = null;
			List<LeaderBoardEntry> lAroundPlayer = null;
			// The callback's second argument is ignored; only the full page and the entries around
			// the player are kept.
			GameStart.Get<GeneralCallbacks>().LeaderboardUpdatedCallback.AddListener((pEntries, pTop, pAround) =>
			{
				lEntries = pEntries;
				lAroundPlayer = pAround;
			});

			GameStart.Get<LeaderboardRequestPreServerSignal>().Dispatch();
			GameStart.RunUntil(() => lEntries != null);
			// Single requires exactly one entry around the player to be the player's own, and
			// fails on none or several.
			LeaderBoardEntry lMine = lAroundPlayer.Single(pEntry => IsPlayer(pEntry.accountId));
			// That same rank and score must also appear on the main page.
			Assert.Contains(lEntries, pEntry => pEntry.rank == lMine.rank && pEntry.scoreValue == lMine.scoreValue);
			Assert.True(lMine.scoreValue > 0);
		}

		/// <summary>
		/// Compares both the most and least significant halves of a server UUID with the logged-in
		/// account's id; only both matching counts as the player.
		/// </summary>
		private static bool IsPlayer(UUID pId)
		{
			ElroRia.Hellraiser.Net.VOs.UUID lPlayer = GameStart.Get<AccountDataModel>().ID;
			return lPlayer.MostSignifcantBits == pId.mostSigBits && lPlayer.LeastSignifcantBits == pId.leastSigBits;
		}
	}
}
