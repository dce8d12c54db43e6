using System;
using System.Collections.Generic;
using System.Linq;
using Core.Localization;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.AdventureMode.Challenges.Controllers;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.BehaviourTasks;
using ElroRia.Hellraiser.Combat.Commands;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Combat.Feedback.Commands;
using ElroRia.Hellraiser.Combat.Feedback.Components;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Home.Controllers;
using ElroRia.Hellraiser.Levels.Common.Constants;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.SagaMap.Commands;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.Hellraiser.Sound.Controller;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.VictoryDialog;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Views;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.DefeatDialog;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ElroRia.UserInterface.Widgets;
using ElroRia.Start;
using strange.extensions.injector.api;
using Xunit;
using Object = UnityEngine.Object;

namespace ElroRia.Tests
{
	public class CombatJobTests
	{
		/// <summary>A new start of a player past the first battle and the combat tutorial.</summary>
		private static void OnlinePastTheTutorial()
		{
			GameStart.Online();
			IAccountPreferenceModel lPreferences = Things.Get<IAccountPreferenceModel>();
			lPreferences.SetBool(EPreferenceKey.IsBattleOfTitansDone, true);
			lPreferences.SetBool(EPreferenceKey.IsCombatTutorialDone, true);
		}

		/// <summary>The first hero (the knight), once the heroes stand with their stats.</summary>
		private static ActorController Knight(CombatModel pCombat)
		{
			GameStart.RunUntil(() => pCombat.Heroes != null && pCombat.Heroes.Slots.Any(pSlot => pSlot.Actor != null && pSlot.Actor.StatsModifierController != null));
			return pCombat.Heroes.Slots.First(pSlot => pSlot.Actor != null).Actor;
		}

		private static CombatModel StartStage(int pStageId)
		{
			CombatModel lCombat = GameStart.Get<CombatModel>();
			GameStart.Get<StartAdventureModeStageSignal>().Dispatch(new StageAddress(EAdventureMapDifficulty.Normal, 0, pStageId), new Currency(0, 0));
			GameStart.RunUntil(() => lCombat.CombatVO != null);
			return lCombat;
		}

		/// <summary>
		/// A stage's battle starts from its balancing data: the server opens a combat with the
		/// stage's waves, the client's combat model takes them and the combat level is loaded.
		/// </summary>
		[Fact]
		public void StageBattleStartsWithTheStagesWavesAndLoadsTheCombatLevel()
		{
			GameStart.Online();
			CombatModel lCombat = StartStage(0);

			Assert.Equal(ECombatMode.PVE, lCombat.Mode);
			Assert.NotNull(lCombat.BattleId);
			Assert.Equal(1, lCombat.waveCount);
			Assert.Equal("imp", lCombat.CombatVO.WavesVO[0].Formation.GetHero(1).CollectorID);
			Assert.Equal("010101", lCombat.combatBehaviourConfiguration.StageVisualID);
			Assert.Contains("stages/010101", GameStart.Get<LevelTransitionModel>().GetBundlesToLoad());
		}

		/// <summary>
		/// The end of a battle is sent and answered; a second end finds no open battle, and the
		/// client's answer callback carries the server's refusal.
		/// </summary>
		[Fact]
		public void BattleEndIsSentAndASecondEndIsRefused()
		{
			GameStart.Online();
			CombatModel lCombat = StartStage(0);
			// The level's first battle (a new player's) spawns, then waits on its advisor; no hero is left: a loss.
			GameStart.RunUntil(() => lCombat.Heroes?.AliveCount() > 0);
			lCombat.AddHeroes(new CombatWave(EFormationType.FullBack, EActorType.Hero, new List<SlotVO>()));
			List<ErrorCodes> lAnswers = new List<ErrorCodes>();
			GameStart.Get<CombatCallbacks>().EndCombatServerAnswerCallback.AddListener((pVictory, pError) => lAnswers.Add(pError));

			GameStart.Get<EndCombatPreServerSignal>().Dispatch();
			GameStart.RunUntil(() => lAnswers.Count == 1);
			GameStart.Get<EndCombatPreServerSignal>().Dispatch();
			GameStart.RunUntil(() => lAnswers.Count == 2);

			Assert.Equal(new[] { ErrorCodes.OK, ErrorCodes.COMBAT_WAS_NEVER_STARTED }, lAnswers);
			Assert.False(lCombat.IsVictory);
			Assert.Null(lCombat.CombatRewards);
		}

		/// <summary>
		/// A battle's end as the player sees it: once the result is answered, the end panel, the
		/// victory dialog (with its title for the mode) or the defeat dialog, and the end buttons show;
		/// a tap on the home button loads Home.
		/// </summary>
		internal static void EndsOnItsPanelsAndGoesHome(CombatModel pCombat)
		{
			UIManager lUi = GameStart.Get<UIManager>();
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.COMBAT_END_BUTTONS_PANEL) != null && lUi.GetUIView(UiElementNames.COMBAT_END_BUTTONS_PANEL).IsInitialized);
			Assert.True(lUi.GetUIView(UiElementNames.END_COMBAT_PANEL).IsInitialized);
			if (pCombat.IsVictory)
			{
				VictoryDialog lVictory = lUi.GetUIView<VictoryDialog>(UiElementNames.VICTORY_DIALOG);
				Assert.True(lVictory.IsInitialized);
				string lTitle = Localize.Text(pCombat.Mode == ECombatMode.PVP ? "pvp_dialog_victory_title" : "adventureMode_dialog_victory_title");
				Assert.Contains(lVictory.GetComponentsInChildren<TextMeshProUGUI>(true), pText => pText.text == lTitle);
			}
			else
			{
				Assert.True(lUi.GetUIView<DefeatDialog>(UiElementNames.DEFEAT_DIALOG).IsInitialized);
			}
			bool lHomeLoaded = false;
			GameStart.Get<GeneralCallbacks>().HomeLoaded.AddListener(() => lHomeLoaded = true);

			Taps.Click("HomeButton");

			GameStart.RunUntil(() => lHomeLoaded && Object.FindObjectOfType<HomeController>() != null, 30);
		}

		/// <summary>
		/// A stage battle runs on the combat scene from the stage's tree: the HUD shows with a skills
		/// panel per hero, the stage and both sides are spawned as combat actors, each side's turn
		/// uses its auto-selected skill on the other until one side is dead, the result is sent and
		/// answered, and the battle ends on its panels, whose home button leads Home.
		/// </summary>
		[Fact]
		public void StageBattleTakesTurnsUntilOneSideDiesAndEndsOnItsPanels()
		{
			OnlinePastTheTutorial();
			List<ErrorCodes> lAnswers = new List<ErrorCodes>();
			GameStart.Get<CombatCallbacks>().EndCombatServerAnswerCallback.AddListener((pVictory, pError) => lAnswers.Add(pError));
			// The battle and its HUD (the skill buttons' cooldown ends) log no exception.
			List<string> lExceptions = new List<string>();
			Application.LogCallback lLog = (pCondition, pStackTrace, pType) => { if (pType == LogType.Exception) lExceptions.Add(pCondition + pStackTrace); };
			Application.logMessageReceived += lLog;
			CombatModel lCombat = StartStage(0);
			GameStart.RunUntil(() => lCombat.Heroes != null && lCombat.Heroes.Slots.Count > 0 && Object.FindObjectsOfType<SkillPanel>().Length == lCombat.Heroes.Slots.Count);

			GameStart.RunUntil(() => lAnswers.Count == 1);
			Application.logMessageReceived -= lLog;

			Assert.Empty(lExceptions);
			Assert.Equal(ErrorCodes.OK, lAnswers[0]);
			Assert.Equal("imp", lCombat.CurrentWave.Slots[0].Actor.actorDataModel.CollectorID);
			Assert.NotEqual(lCombat.Heroes.AliveCount() > 0, lCombat.CurrentWave.AliveCount() > 0);
			Assert.Equal(lCombat.Heroes.AliveCount() > 0, lCombat.IsVictory);
			EndsOnItsPanelsAndGoesHome(lCombat);
		}

		/// <summary>
		/// Heroes sent to their fight places again while still walking there: each one's earlier walk
		/// ends at once, and the move of the whole side still finishes.
		/// </summary>
		[Fact]
		public void HeroesSentOnWhileStillWalkingAllReachTheirPlaces()
		{
			OnlinePastTheTutorial();
			CombatModel lCombat = StartStage(0);
			Knight(lCombat);
			Assert.True(lCombat.Heroes.Slots.Count > 1);
			MoveHeroesToFightPosition lFirst = new MoveHeroesToFightPosition();
			MoveHeroesToFightPosition lAgain = new MoveHeroesToFightPosition();
			Things.Get<IInjector>().Inject(lFirst);
			Things.Get<IInjector>().Inject(lAgain);

			lFirst.Move(lCombat.Heroes, 0f);
			lAgain.Move(lCombat.Heroes, 0f);

			Assert.Equal(BehaviorDesigner.Runtime.Tasks.TaskStatus.Success, lAgain.OnUpdate());
		}

		/// <summary>
		/// A stage lost within its time (given up: no victory) fulfils no challenge to defeat it
		/// faster than that time; and an actor's events, cleared for the next fight, fire none of
		/// the fight before's handlers.
		/// </summary>
		[Fact]
		public void ALostStageFulfilsNoFasterThanChallengeAndClearedEventsFireNoOldHandler()
		{
			OnlinePastTheTutorial();
			Opencoding.CommandHandlerSystem.CommandHandlers.Execute("ForceChallenge Normal 0 0 0 defeatStageFasterThanXTime 0 45");
			CombatModel lCombat = StartStage(0);
			ActorController lKnight = Knight(lCombat);
			GameStart.RunUntil(() => Things.Has<ChallengesController>());
			lCombat.IsAbort = true;
			GameStart.Get<ChallengesCallbacks>().CombatEndedCallback(lCombat);
			ChallengeState lFaster = Things.Get<ChallengesController>().GetChallangeResults()[0];
			Assert.Equal(45f, lFaster.Challenge.Time);
			Assert.Equal(EChallengeDisplayState.Incompleted, lFaster.DisplayState);

			int lOld = 0;
			lKnight.ActorEvents.OnReviveChancePassed += pActor => lOld++;
			lKnight.ActorEvents.Clear();
			lKnight.ActorEvents.TriggerOnReviveChancePassed(lKnight);
			Assert.Equal(0, lOld);
		}

		/// <summary>
		/// A new player's first stage, tapped from Home as a player does: the map, the world, the stage,
		/// its team and its play button start the tutorial stage's battle, which runs to its end; the
		/// stage's challenges judge the won battle, whose stars are sent; the replay button plays it
		/// again, and the home button leads Home.
		/// </summary>
		[Fact]
		public void ANewPlayersFirstStageTappedFromHomeIsWonWithItsStars()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			CombatModel lCombat = GameStart.Get<CombatModel>();
			// A player taps once the control shows and the screen has settled (Home's camera
			// animation, a view's data).
			Action<string, Action> lOnceShown = (pName, pTap) =>
			{
				GameStart.RunUntil(() => Object.FindObjectsOfType<Button>().Any(pButton => pButton.interactable && (pButton.name == pName || pButton.transform.parent.name == pName)) || Object.FindObjectsOfType<BoxCollider2D>().Any(pWorld => pWorld.enabled && pWorld.name == pName));
				DateTime lSettled = DateTime.Now.AddSeconds(3);
				GameStart.RunUntil(() => DateTime.Now > lSettled);
				pTap();
			};

			lOnceShown("AdventureMapButton", () => Taps.Click("AdventureMapButton"));
			lOnceShown("World0", () => Taps.Tap("World0"));
			foreach (string lButton in new[] { "SelectButton", "ContinueButton", "playButton" })
			{
				lOnceShown(lButton, () => Taps.Click(lButton));
			}
			GameStart.RunUntil(() => lCombat.StarRating > 0, 30);
			Assert.True(lCombat.IsVictory);
			// The end panel's replay button (its prefab wires it to its cost check) starts the stage again.
			bool lReplayed = false;
			SceneManager.sceneLoaded += (pScene, pMode) => lReplayed |= pScene.name == SceneConstants.NEW_COMBAT;
			lOnceShown("ReplayButton", () => Taps.Click("ReplayButton"));

			GameStart.RunUntil(() => lReplayed);

			EndsOnItsPanelsAndGoesHome(lCombat);
		}

		/// <summary>
		/// In a stage battle the knight's strike steals life: once the imp has hurt him, his own
		/// turn heals him by the damage he deals. His bloodlust buff is a timed modifier that
		/// raises his lifesteal and expires after his next skill.
		/// </summary>
		[Fact]
		public void StageBattleHealsTheKnightAndHisBuffExpires()
		{
			OnlinePastTheTutorial();
			CombatModel lCombat = StartStage(0);
			ActorController lKnight = Knight(lCombat);
			float lLowest = lKnight.Health;

			GameStart.RunUntil(() => (lLowest = Math.Min(lLowest, lKnight.Health)) < lKnight.Health);

			Assert.Equal("knight", lKnight.actorDataModel.CollectorID);
			Assert.True(lKnight.Health > lLowest);

			GameStart.RunUntil(() => lKnight.CombatStats.GetStatTotalValue(EStatType.LifeSteal) == 50);
			GameStart.RunUntil(() => lKnight.CombatStats.GetStatTotalValue(EStatType.LifeSteal) == 0);
			Assert.True(lKnight.IsAlive);
		}

		/// <summary>
		/// The skill a player taps in the skills view (a pointer press and release on its icon) is
		/// the next one his hero uses, ahead of the auto selector, which leaves out a buff that is
		/// still on, and its name pops up.
		/// </summary>
		[Fact]
		public void StageBattleUsesThePlayersChosenSkillAndShowsItsPopup()
		{
			OnlinePastTheTutorial();
			CombatModel lCombat = StartStage(0);
			ActorController lKnight = Knight(lCombat);
			int lPanel = Array.FindIndex(Object.FindObjectsOfType<SkillPanel>(), pPanel => pPanel.slotID == lKnight.SlotID) + 1;
			List<string> lHeroPopups = new List<string>();
			int lClickedAt = -1;
			GameStart.Get<SkillPopupSignal>().AddListener((pTextId, pActorType) =>
			{
				if (pActorType == EActorType.Hero)
				{
					lHeroPopups.Add(pTextId);
				}
				else if (lClickedAt < 0 && lHeroPopups.LastOrDefault() == "skill_bloodlust")
				{
					lClickedAt = lHeroPopups.Count;
					Taps.Click("skillInfoComponents1#" + lPanel);
				}
			});

			GameStart.RunUntil(() => lClickedAt > 0 && lHeroPopups.Count > lClickedAt);

			Assert.Equal("skill_bloodlust", lHeroPopups[lClickedAt]);
			CombatSkillPopup lPopup = GameStart.Get<UIManager>().GetUIView<CombatSkillPopup>(UiElementNames.COMBAT_SKILL_POPUP_HERO);
			Assert.Equal(Localize.Text("skill_bloodlust"), lPopup.GetComponentInChildren<TextMeshProUGUI>(true).text);
		}

		/// <summary>
		/// Double time from the combat panel's signal: kept in the preferences, the engine's time
		/// scale and the sound manager's base follow it, and a pause holds time until it is lifted.
		/// </summary>
		[Fact]
		public void DoubleTimeSpeedsCombatAndSoundAndPauseHoldsIt()
		{
			GameStart.Online();
			ICombatTimeService lService = GameStart.Get<ICombatTimeService>();

			GameStart.Get<SwitchDoubleTimeSignal>().Dispatch(true);
			Assert.True(Things.Get<IAccountPreferenceModel>().GetBool(EPreferenceKey.DoubleTimeEnabled));
			Assert.Equal(1.5f, Time.timeScale);
			Assert.Equal(1.5f, SoundManager.Instance.CombatBaseTimeScale);

			lService.SetPaused(true);
			lService.SetTimeScaleMultiplier(2f);
			Assert.Equal(0f, Time.timeScale);
			lService.SetPaused(false);
			Assert.Equal(3f, Time.timeScale);
			lService.ResetTimeScale();
		}
	}
}
