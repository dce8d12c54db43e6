using System;
using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Energy.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.PvP.Commands;
using ElroRia.Hellraiser.SagaMap.Commands;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.TeamSelectionDialog;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.Start;
using Opencoding.CommandHandlerSystem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace ElroRia.Tests
{
	public class AdventureJobTests
	{
		private const int HC1 = 2;

		/// <summary>A player's tap, once the button shows in its initialized view.</summary>
		private static void TapOnceShown(string pButton)
		{
			GameStart.RunUntil(() => UnityEngine.Object.FindObjectsOfType<Button>().Any(b => b.interactable && (b.name == pButton || b.transform.parent.name == pButton.Split('#')[0]) && b.GetComponentsInParent<AViewController>().Any(v => v.IsInitialized)));
			Taps.Click(pButton);
		}

		/// <summary>The stages up to pStage of pWorld won on the server (the console's UnlockStage cheat).</summary>
		private static void WinStagesUntil(int pWorld, int pStage)
		{
			bool lUnlocked = false;
			GameStart.Get<GeneralCallbacks>().CheatSuccessCallback.AddListener(() => lUnlocked = true);
			CommandHandlers.Execute("UnlockStage Normal " + pWorld + " " + pStage);
			GameStart.RunUntil(() => lUnlocked);
		}

		/// <summary>
		/// A stage of world 1 and one of world 2 run on their world's tree to their end: the result is
		/// sent and answered, with no exception, and the end panel's home button leads Home.
		/// </summary>
		[Fact]
		public void StagesOfWorldsOneAndTwoArePlayedToTheirEnd()
		{
			GameStart.Online();
			// Past the first battle and the combat tutorial.
			Things.Get<IAccountPreferenceModel>().SetBool(EPreferenceKey.IsBattleOfTitansDone, true);
			Things.Get<IAccountPreferenceModel>().SetBool(EPreferenceKey.IsCombatTutorialDone, true);
			WinStagesUntil(2, 0);
			List<string> lExceptions = new List<string>();
			Application.LogCallback lLog = (pCondition, pStackTrace, pType) => { if (pType == LogType.Exception) lExceptions.Add(pCondition + pStackTrace); };
			Application.logMessageReceived += lLog;
			List<ErrorCodes> lAnswers = new List<ErrorCodes>();
			GameStart.Get<CombatCallbacks>().EndCombatServerAnswerCallback.AddListener((pVictory, pError) => lAnswers.Add(pError));

			for (int lWorld = 1; lWorld <= 2; lWorld++)
			{
				GameStart.Get<StartAdventureModeStageSignal>().Dispatch(new StageAddress(EAdventureMapDifficulty.Normal, lWorld, 0), new Currency(0, 0));
				GameStart.RunUntil(() => lAnswers.Count == lWorld, 60);
				Assert.Equal(new StageAddress(EAdventureMapDifficulty.Normal, lWorld, 0).ToString(), GameStart.Get<CombatModel>().CombatVO.StageAddress.ToString());
			}
			Application.logMessageReceived -= lLog;

			Assert.Empty(lExceptions);
			Assert.Equal(new[] { ErrorCodes.OK, ErrorCodes.OK }, lAnswers);
			CombatJobTests.EndsOnItsPanelsAndGoesHome(GameStart.Get<CombatModel>());
		}

		/// <summary>
		/// In the team dialog a player taps a hero of the list (a knight: one of a kind may join), then
		/// the knight's slot of the formation, whom he replaces; closing the dialog saves the new team
		/// on the server.
		/// </summary>
		[Fact]
		public void TheTeamDialogPutsATappedHeroInATappedSlotAndItsSavedTeamIsAnswered()
		{
			GameStart.Online();
			HeroesInventoryModel lHeroes = GameStart.Get<HeroesInventoryModel>();
			FormationVO lBefore = lHeroes.GetFormation(0);
			int lSlot = Enumerable.Range(0, lBefore.formationSize).First(pSlot => lBefore.GetHero(pSlot) != null && lBefore.GetHero(pSlot).CollectorID == "knight");
			int lKnight = lBefore.GetHero(lSlot).ServerID;
			bool lSaved = false;
			GameStart.Get<CharacterManagementCallbacks>().UpdateFormationSuccessCallback.AddListener(() => lSaved = true);
			UIManager lUi = GameStart.Get<UIManager>();
			lUi.Show(UiElementNames.TEAM_MANAGEMENT_DIALOG, new TeamManagementDialogVO(null, null, null, new List<ActorDataModel>(), string.Empty));

			TapOnceShown("m_Content");
			TapOnceShown("FormationCharacterIconContainer#" + (lSlot + 1));
			// The status bar's close button closes the top dialog, which saves its team first.
			lUi.TryToRemoveTopView();
			GameStart.RunUntil(() => lSaved);

			ActorDataModel lPlaced = lHeroes.GetFormation(0).GetHero(lSlot);
			Assert.Equal("knight", lPlaced.CollectorID);
			Assert.NotEqual(lKnight, lPlaced.ServerID);
		}

		/// <summary>A world's reward collected from its dialog shows its popup, which the player's taps on its confirm button close.</summary>
		[Fact]
		public void ACollectedWorldRewardShowsItsPopupThatConfirmCloses()
		{
			GameStart.Online();
			WinStagesUntil(1, 0);
			// A new start logs in with the won stages.
			GameStart.Reload();
			bool lConnected = false;
			GameStart.Get<ServerConnectionCallbacks>().OnConnectionComplete += () => lConnected = true;
			GameStart.RunUntil(() => lConnected);
			UIManager lUi = GameStart.Get<UIManager>();
			lUi.Show(UiElementNames.ADVENTURE_MODE_DIALOG, new AdventureModeDialogVO(null, GameStart.Get<AdventureModeModel>().GetWorldVO(EAdventureMapDifficulty.Normal, 0)));
			GameStart.RunUntil(() => lUi.IsVisible(UiElementNames.ADVENTURE_MODE_DIALOG) && lUi.GetUIView(UiElementNames.ADVENTURE_MODE_DIALOG).IsInitialized);

			TapOnceShown("CollectButton");
			GameStart.RunUntil(() => lUi.IsVisible(UiElementNames.MULTIPLE_REWARD_POPUP));
			GameStart.RunUntil(() =>
			{
				Taps.Click("confirmButton");
				return !lUi.IsVisible(UiElementNames.MULTIPLE_REWARD_POPUP);
			});

			Assert.True(GameStart.Get<AdventureModeModel>().GetWorldVO(EAdventureMapDifficulty.Normal, 0).WorldCompletionRewards[0].Collected);
		}

		/// <summary>The energy that the client shows follows the server's after a stage's start and after the energy cheat.</summary>
		[Fact]
		public void TheEnergyFollowsTheServersAfterAStagesStartAndTheEnergyCheat()
		{
			GameStart.Online();
			EnergyModel lEnergy = GameStart.Get<EnergyModel>();
			int lFull = lEnergy.AdventureModeEnergyVo.Amount;

			GameStart.Get<StartAdventureModeStageSignal>().Dispatch(new StageAddress(EAdventureMapDifficulty.Normal, 0, 0), new Currency(0, 0));
			GameStart.RunUntil(() => lEnergy.AdventureModeEnergyVo.Amount == lFull - 6);
			CommandHandlers.Execute("cheat_energy");
			GameStart.RunUntil(() => lEnergy.AdventureModeEnergyVo.Amount == lFull - 6 + lFull);
		}

		/// <summary>
		/// With too little energy for a stage, its play button shows the conversion popup, whose confirm
		/// pays the shortfall with gems: the server starts the stage and takes the gems.
		/// </summary>
		[Fact]
		public void AShortfallOfEnergyIsPaidWithGems()
		{
			GameStart.Online();
			EnergyModel lEnergy = GameStart.Get<EnergyModel>();
			CashModel lCash = GameStart.Get<CashModel>();
			CombatModel lCombat = GameStart.Get<CombatModel>();
			while (lEnergy.AdventureModeEnergyVo.Amount >= 6)
			{
				int lLeft = lEnergy.AdventureModeEnergyVo.Amount - 6;
				GameStart.Get<StartAdventureModeStageSignal>().Dispatch(new StageAddress(EAdventureMapDifficulty.Normal, 0, 0), new Currency(0, 0));
				GameStart.RunUntil(() => lEnergy.AdventureModeEnergyVo.Amount == lLeft);
			}
			long lGems = lCash.GetAmount(HC1);
			long lPrice = lCash.GetCurrencyConversion(6 - lEnergy.AdventureModeEnergyVo.Amount).Amount;
			UIManager lUi = GameStart.Get<UIManager>();
			lUi.Show(UiElementNames.ADVENTURE_MODE_DIALOG, new AdventureModeDialogVO(null, GameStart.Get<AdventureModeModel>().GetWorldVO(EAdventureMapDifficulty.Normal, 0)));
			GameStart.RunUntil(() => lUi.IsVisible(UiElementNames.ADVENTURE_MODE_DIALOG) && lUi.GetUIView(UiElementNames.ADVENTURE_MODE_DIALOG).IsInitialized);
			object lBattle = lCombat.BattleId;

			TapOnceShown("SelectButton");
			TapOnceShown("ContinueButton");
			TapOnceShown("playButton");
			// The conversion popup, over the team dialog.
			GameStart.RunUntil(() => lUi.IsVisible(UiElementNames.CURRENCY_CONVERSION_CONFIRMATION_POPUP) && lUi.GetUIView(UiElementNames.CURRENCY_CONVERSION_CONFIRMATION_POPUP).IsInitialized);
			TapOnceShown("ConfirmButton");
			GameStart.RunUntil(() => lCash.GetAmount(HC1) == lGems - lPrice && !Equals(lCombat.BattleId, lBattle));
		}

		/// <summary>The PvP battle's pause button shows the pause popup and stops the combat's time; its resume button goes on.</summary>
		[Fact]
		public void APvPBattleIsPausedAndResumedByItsButtons()
		{
			GameStart.Online();
			FightingPitDialogVO lList = null;
			GameStart.Get<PvPCallbacks>().UpdatePvPOpponentsSignal.AddListener(pList => lList = pList);
			GameStart.Get<GetPvPOpponentsPreServerSignal>().Dispatch();
			GameStart.RunUntil(() => lList != null);
			GameStart.Get<StartPvPPreServerSignal>().Dispatch(new ElroRia.Hellraiser.Net.VOs.UUID(lList.PvPOpponents[0].accountId));
			UIManager lUi = GameStart.Get<UIManager>();

			TapOnceShown("PauseButton");
			GameStart.RunUntil(() => lUi.IsVisible(UiElementNames.PAUSE_POPUP));
			Assert.Equal(0f, Time.timeScale);
			TapOnceShown("ResumeButton");

			GameStart.RunUntil(() => !lUi.IsVisible(UiElementNames.PAUSE_POPUP) && Time.timeScale > 0);
			Assert.True(lUi.IsVisible(UiElementNames.FIGHTING_PIT_COMBAT_PANEL));
		}

		/// <summary>On a new player's map a tap on a locked world finds nothing to touch (its collider is off), and one on world 0 opens its dialog.</summary>
		[Fact]
		public void ATapOnALockedWorldDoesNotOpenIt()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			TapOnceShown("AdventureMapButton");
			UIManager lUi = GameStart.Get<UIManager>();
			// The map's camera settles before a player taps.
			DateTime lSettled = DateTime.Now.AddSeconds(3);
			GameStart.RunUntil(() => DateTime.Now > lSettled);

			Taps.Tap("World1");
			lSettled = DateTime.Now.AddSeconds(1);
			GameStart.RunUntil(() => DateTime.Now > lSettled);
			Assert.False(lUi.IsVisible(UiElementNames.ADVENTURE_MODE_DIALOG));
			Taps.Tap("World0");
			GameStart.RunUntil(() => lUi.IsVisible(UiElementNames.ADVENTURE_MODE_DIALOG));
		}
	}
}
