using System;
using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Combat.Feedback.Commands;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.SagaMap.Commands;
using ElroRia.Hellraiser.TeamConfiguration.Commands;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Start;
using UnityEngine.UI;
using Xunit;

namespace ElroRia.Tests
{
	public class StagePlayJobTests
	{
		/// <summary>World 0's stage started as the map's play button does.</summary>
		private static CombatModel StartStage(int pStageId)
		{
			GameStart.Get<StartAdventureModeStageSignal>().Dispatch(new StageAddress(EAdventureMapDifficulty.Normal, 0, pStageId), new Currency(0, 0));
			return GameStart.Get<CombatModel>();
		}

		/// <summary>The end buttons shown once the battle's end panel is up.</summary>
		private static string[] EndButtons()
		{
			UIManager lUi = GameStart.Get<UIManager>();
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.COMBAT_END_BUTTONS_PANEL)?.IsInitialized == true, 60);
			return lUi.GetUIView(UiElementNames.COMBAT_END_BUTTONS_PANEL).GetComponentsInChildren<Button>().Select(pButton => pButton.transform.parent.name).ToArray();
		}

		/// <summary>
		/// A new team (stages 0 and 1 won) wins the third stage, whose enemies the server makes up, and its
		/// end panel's next stage button starts the fourth.
		/// </summary>
		[Fact]
		public void ANewTeamWinsTheThirdStageAndGoesOnToTheFourth()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			Opencoding.CommandHandlerSystem.CommandHandlers.Execute("cheat UnlockStagesCheat 0 0 2");
			CombatModel lCombat = StartStage(2);

			Assert.Contains("NextStageButton", EndButtons());
			Assert.True(lCombat.IsVictory);
			Taps.Click("NextStageButton");

			GameStart.RunUntil(() => lCombat.CombatVO?.StageAddress?.StageID == 3, 30);
		}

		/// <summary>
		/// With the combat panel's auto-skill toggled off, the heroes' turn waits for the skill the player
		/// taps and uses it, then waits again; toggled on, the heroes pick their skills by themselves.
		/// </summary>
		[Fact]
		public void WithAutoSkillOffTheHeroesWaitForTheTappedSkill()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			StartStage(0);
			UIManager lUi = GameStart.Get<UIManager>();
			List<string> lHeroSkills = new List<string>();
			GameStart.Get<SkillPopupSignal>().AddListener((pTextId, pActorType) => { if (pActorType == EActorType.Hero) lHeroSkills.Add(pTextId); });
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.COMBAT_PANEL)?.IsInitialized == true);
			Taps.Click("autoToggle");
			// The stage intro shows while both sides walk to their fight positions; then the turns begin.
			GameStart.RunUntil(() => lUi.IsVisible(UiElementNames.STAGE_INTRO));
			GameStart.RunUntil(() => !lUi.IsVisible(UiElementNames.STAGE_INTRO));
			DateTime lWaited = DateTime.Now.AddSeconds(3);
			GameStart.RunUntil(() => DateTime.Now > lWaited);
			Assert.Empty(lHeroSkills);

			Taps.Click("skillInfoComponents0");
			GameStart.RunUntil(() => lHeroSkills.Count > 0);
			lWaited = DateTime.Now.AddSeconds(3);
			GameStart.RunUntil(() => DateTime.Now > lWaited);
			Assert.Equal(new[] { "skill_strike" }, lHeroSkills);

			Taps.Click("autoToggle");
			GameStart.RunUntil(() => lHeroSkills.Count > 2);
		}

		/// <summary>A lost stage (the imp alone against the first stage's two imps) ends with Home, Map and Replay, no next stage.</summary>
		[Fact]
		public void ALostStagesEndPanelListsHomeMapAndReplayOnly()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			FormationVO lTeam = GameStart.Get<HeroesInventoryModel>().GetFormation(0).Clone();
			lTeam.RemoveHero(lTeam.GetHero(0).ServerID);
			GameStart.Get<UpdateFormationPreServerSignal>().Dispatch(0, lTeam);
			CombatModel lCombat = StartStage(0);

			Assert.Equal(new[] { "HomeButton", "MapButton", "ReplayButton" }, EndButtons().OrderBy(pName => pName));
			Assert.False(lCombat.IsVictory);
		}
	}
}
