/*
 * Tracks which skills are queued to cast: one picked by player clicks, one picked by the hero auto
 * selector and one by the enemy auto selector. It also keeps a global-cooldown end time for each
 * side. Init subscribes to combat callbacks and Clear unsubscribes and drops the selections.
 * Auto-selection works only after SetAutoSkillSelectors has supplied selectors. Actor events clear
 * any selection its actor can no longer use, and each change pushes all three selections to the
 * skill panel through UpdateSkillPanel.
 */
using UnityEngine;
using ElroRia.Hellraiser.Combat.Constants;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.SimpleLogger;

using Things = ElroRia.Hellraiser.Common.DataProviders.Things;

namespace ElroRia.Hellraiser.Combat.Controllers
{    
    public class SkillsController
    {
		private CombatModel CombatModel;
		private ICombatTimeService CombatTimeService;
		private CombatCallbacks CombatCallbacks;
		private IAccountPreferenceModel AccountPreferenceModel;

		private IAutoSkillSelector heroesAutoSkillSelector;
		private IAutoSkillSelector enemiesAutoSkillSelector;

		/// <summary>
		/// These are absolute times on CombatTimeService.CurrentRealTime, and a side is in cooldown
		/// while the current time is below its value. Both start at 0.
		/// </summary>
		private float heroGlobalCooldownUntil;
		private float enemyGlobalCooldownUntil;

		public TriggerSkillVO playerSelectedSkill { get; private set; }
		public TriggerSkillVO heroesAutoSelectedSkill { get; private set; }
		public TriggerSkillVO enemiesAutoSelectedSkill { get; private set; }
		/// <summary>
		/// Read from the account preference in Init and saved back whenever SetAutoSkill changes
		/// it.
		/// </summary>
		public bool isAutoSkillEnabled { get; private set; }

		public SkillsController(CombatModel pCombatModel, ICombatTimeService pCombatTimeService, CombatCallbacks pCombatCallbacks)
		{
			CombatModel = pCombatModel;
			CombatTimeService = pCombatTimeService;
			CombatCallbacks = pCombatCallbacks;
			AccountPreferenceModel = Things.Get<IAccountPreferenceModel>();
		}

		public void Init()
		{
			// Defaults to false when the preference was never stored.
			isAutoSkillEnabled = AccountPreferenceModel.GetBool(EPreferenceKey.AutoSkillEnabled, false);
			CombatCallbacks.SkillClickCallback.AddListener(OnPlayerSelectedSkill);
			CombatCallbacks.StartNextWaveCallback.AddListener(DeselectEnemySelectedSkill);
			CombatCallbacks.SwitchAutoSkillCallback.AddListener(SetAutoSkill);
			CombatCallbacks.ActorSpawnedCallback.AddListener(OnActorSpawned);
			CombatCallbacks.TriggerGlobalCooldownCallback.AddListener(TriggerGlobalCooldown);
		}

		/// <summary>
		/// Cooldown times and isAutoSkillEnabled are left as they are.
		/// </summary>
		public void Clear()
		{
			playerSelectedSkill = null;
			heroesAutoSelectedSkill = null;
			enemiesAutoSelectedSkill = null;
			heroesAutoSkillSelector = null;
			enemiesAutoSkillSelector = null;
			CombatCallbacks.SkillClickCallback.RemoveListener(OnPlayerSelectedSkill);
			CombatCallbacks.StartNextWaveCallback.RemoveListener(DeselectEnemySelectedSkill);
			CombatCallbacks.SwitchAutoSkillCallback.RemoveListener(SetAutoSkill);
			CombatCallbacks.ActorSpawnedCallback.RemoveListener(OnActorSpawned);
			CombatCallbacks.TriggerGlobalCooldownCallback.RemoveListener(TriggerGlobalCooldown);
		}

		/// <summary>
		/// OnActorDied removes three of these handlers but keeps OnRevive, and OnActorRevived then
		/// adds the three back.
		/// </summary>
		private void OnActorSpawned(ActorController pActorController)
		{
			pActorController.ActorEvents.OnCantUseSkill += OnActorCantUseSkills;
			pActorController.ActorEvents.OnDeath += OnActorDied;
			pActorController.ActorEvents.OnBeforeSkill += OnBeforSkill;
			pActorController.ActorEvents.OnRevive += OnActorRevived;
		}

		public void SetAutoSkillSelectors(IAutoSkillSelector pHeroes, IAutoSkillSelector pEnemies)
		{
			heroesAutoSkillSelector = pHeroes;
			enemiesAutoSkillSelector = pEnemies;
		}

		/// <summary>
		/// The preference is saved even when no selectors are set yet; the selections change only
		/// once both selectors exist.
		/// </summary>
		private void SetAutoSkill(bool pEnabled)
		{
			isAutoSkillEnabled = pEnabled;
			AccountPreferenceModel.SetBool(EPreferenceKey.AutoSkillEnabled, isAutoSkillEnabled);
			if (heroesAutoSkillSelector == null || enemiesAutoSkillSelector == null)
			{
				return;
			}
			// Enabling auto skill keeps a player's choice ahead of an auto pick. Disabling it
			// clears the hero auto pick but leaves the enemy pick alone.
			if (isAutoSkillEnabled)
			{
				// auto skill is selected
				// if no player skill, autoselect hero skill
				if (playerSelectedSkill == null)
				{
					AutoSelectHeroSkill();
				}

			}
			else
			{
				DeselectHeroSelectedSkill();
			}
			
		}

		/// <summary>
		/// Logs an error and returns null when no selector was set. Otherwise it stores the
		/// selector's result, pushes it to the panel and returns it.
		/// </summary>
		public TriggerSkillVO AutoSelectHeroSkill()
		{
			if (heroesAutoSkillSelector == null)
			{
				LoggerUtil.LogError(LoggerTags.Combat, "No Auto skill selector was defined!");
				return null;
			}

			heroesAutoSelectedSkill = heroesAutoSkillSelector.Select(CombatModel.Heroes);
			UpdateSkillPanel();
			return heroesAutoSelectedSkill;
		}


		public TriggerSkillVO AutoSelectEnemySkill()
		{
			if (enemiesAutoSkillSelector == null)
			{
				LoggerUtil.LogError(LoggerTags.Combat, "No Auto skill selector was defined!");
				return null;
			}

			enemiesAutoSelectedSkill = enemiesAutoSkillSelector.Select(CombatModel.CurrentWave);
			UpdateSkillPanel();
			return enemiesAutoSelectedSkill;
		}

		/// <summary>
		/// Clicks are ignored while the hero cannot use skills. Clicking the skill already chosen
		/// (same slot and assignment) clears it. In both cases the hero auto pick is cleared, and
		/// that also updates the panel.
		/// </summary>
		private void OnPlayerSelectedSkill(TriggerSkillVO triggerSkillVo)
		{
			ActorController heroController = CombatModel.GetActor(EActorType.Hero, triggerSkillVo.SlotID);
			if (!heroController.CanUseSkills())
			{
				return;
			}
			if (playerSelectedSkill == triggerSkillVo)
			{
				// same skill selected. deselect
				playerSelectedSkill = null;
			}
			else
			{
				playerSelectedSkill = triggerSkillVo;
			}

			DeselectHeroSelectedSkill();
		}

		/// <summary>
		/// The caster's matching selection is cleared as its skill starts. Only Skill1 and Skill2
		/// start the side's global cooldown; other assignments, such as NormalAttack, do not.
		/// </summary>
		public void OnBeforSkill(ActorController pCaster, ESkillAssignment pSkillAssignment, float pSkillCooldown, float pGlobalCooldown)
		{
			switch (pCaster.ActorType)
			{
				case EActorType.Hero:
					DeselectSkillForHero(pCaster.SlotID, pSkillAssignment);
					break;
				case EActorType.Enemy:
					DeselectSkillForEnemy(pCaster.SlotID, pSkillAssignment);
					break;
			}
			if (pSkillAssignment == ESkillAssignment.Skill1 ||
			    pSkillAssignment == ESkillAssignment.Skill2)
			{
				TriggerGlobalCooldown(pCaster.ActorType, pGlobalCooldown);
			}
		}

		/// <summary>
		/// With CurrentRealTime at 12.0 and a duration of 1.5, the hero side stays in cooldown
		/// until 13.5. A later call overwrites the end time even if it is earlier.
		/// </summary>
		private void TriggerGlobalCooldown(EActorType actorType, float duration)
		{
			switch (actorType)
			{
				case EActorType.Hero:
					heroGlobalCooldownUntil = CombatTimeService.CurrentRealTime + duration;
					break;
				case EActorType.Enemy:
					enemyGlobalCooldownUntil = CombatTimeService.CurrentRealTime + duration;
					break;
				default:
					LoggerUtil.LogError(LoggerTags.Combat, "Can't set global cooldown for actor type: " + actorType);
					break;
			}
		}

		public bool IsInGlobalCooldown(EActorType actorType)
		{
			switch (actorType)
			{
				case EActorType.Hero:
					return CombatTimeService.CurrentRealTime < heroGlobalCooldownUntil;
				case EActorType.Enemy:
					return CombatTimeService.CurrentRealTime < enemyGlobalCooldownUntil;
				default:
					// Unknown actor types report true, so they count as still cooling down.
					LoggerUtil.LogError(LoggerTags.Combat, "Can't find global cooldown for actor type: " + actorType);
					return true;
			}
		}

		private void OnActorCantUseSkills(ActorController pActorController)
		{
			DeselectSkillsForActor(pActorController);
		}

		private void OnActorDied(ActorController pActorController, ActorController pKiller)
		{
			pActorController.ActorEvents.OnCantUseSkill -= OnActorCantUseSkills;
			pActorController.ActorEvents.OnDeath -= OnActorDied;
			pActorController.ActorEvents.OnBeforeSkill -= OnBeforSkill;
			DeselectSkillsForActor(pActorController);
		}

		private void OnActorRevived(ActorController pActorController)
		{
			pActorController.ActorEvents.OnCantUseSkill += OnActorCantUseSkills;
			pActorController.ActorEvents.OnDeath += OnActorDied;
			pActorController.ActorEvents.OnBeforeSkill += OnBeforSkill;
		}

		private void DeselectSkillsForActor(ActorController pActor)
		{
			switch (pActor.ActorType)
			{
				case EActorType.Hero:
					DeselectSkillForHero(pActor.SlotID, ESkillAssignment.Skill1);
					DeselectSkillForHero(pActor.SlotID, ESkillAssignment.Skill2);
					// After a hero loses its skills, a new auto pick is made only if auto skill is
					// on and neither a player pick nor an auto pick is still queued.
					if (isAutoSkillEnabled == true)
					{
						if (playerSelectedSkill == null && heroesAutoSelectedSkill == null)
						{
							AutoSelectHeroSkill();
						}
					}
					break;
				case EActorType.Enemy:
					DeselectSkillForEnemy(pActor.SlotID, ESkillAssignment.Skill1);
					DeselectSkillForEnemy(pActor.SlotID, ESkillAssignment.Skill2);
					break;
			}
		}

		/// <summary>
		/// Each pick is cleared only when both its slot and its assignment match, and each clear
		/// sends its own panel update.
		/// </summary>
		private void DeselectSkillForHero(int pSlotID, ESkillAssignment pSkillAssignment)
		{
			if (playerSelectedSkill != null && playerSelectedSkill.SlotID == pSlotID &&
			    playerSelectedSkill.SkillAssignment == pSkillAssignment)
			{
				DeselectPlayerSelectedSkill();
			}

			if (heroesAutoSelectedSkill != null && heroesAutoSelectedSkill.SlotID == pSlotID &&
			    heroesAutoSelectedSkill.SkillAssignment == pSkillAssignment)
			{
				DeselectHeroSelectedSkill();
			}
		}

		private void DeselectSkillForEnemy(int pSlotID, ESkillAssignment pSkillAssignment)
		{
			if (enemiesAutoSelectedSkill != null && enemiesAutoSelectedSkill.SlotID == pSlotID &&
			    enemiesAutoSelectedSkill.SkillAssignment == pSkillAssignment)
			{
				DeselectEnemySelectedSkill();
			}
		}

		public void DeselectPlayerSelectedSkill()
		{
			playerSelectedSkill = null;
			UpdateSkillPanel();
		}

		public void DeselectHeroSelectedSkill()
		{
			heroesAutoSelectedSkill = null;
			UpdateSkillPanel();
		}

		public void DeselectEnemySelectedSkill()
		{
			enemiesAutoSelectedSkill = null;
			UpdateSkillPanel();
		}

		public void UpdateSkillPanel()
		{
			CombatCallbacks.UpdateSkillPanelSelectedSkill.Dispatch(playerSelectedSkill, heroesAutoSelectedSkill, enemiesAutoSelectedSkill);
		}
	}
}
