/*
 * Runs one combat actor's behaviour: skills and their cooldowns, status effects, damage and
 * healing, death and revival, and the sounds, effects and popups that go with them. Most state
 * lives on the wrapped Actor and its StatsModifierController, which these members read through
 * forwarding properties. The constructor needs the actor first; OnPostConstruct must then run
 * before any cooldown query, because it fills the skill and cooldown dictionaries. A skill runs
 * from StartSkill, which binds services into the command and starts its cooldown; the command's
 * complete or cancel callback hands the CombatToken back. Death runs from TriggerDeathCheck
 * through TriggerDeath to AfterDeathAnimation, which either revives the actor or raises the death
 * event with the stored killer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuabeTo.CommandSystem.Commands;
using ElroRia.Hellraiser.Actors.AnimationHandling.Callbacks;
using ElroRia.Hellraiser.Actors.AnimationHandling.Controllers;
using ElroRia.Hellraiser.Actors.AnimationHandling.Enums;
using ElroRia.Hellraiser.Actors.Common;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.Actors.EffectsHandling.Constants;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Camera.Controllers;
using ElroRia.Hellraiser.Combat.Constants;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Feedback.VOs;
using ElroRia.Hellraiser.Combat.Helper;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.Hellraiser.Sound.Controller;
using ElroRia.Hellraiser.Sound.VOs;
using EvmeTro.RockyCore.Random;
using ElroRia.SimpleLogger;
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.Common.Controllers
{
	/// <summary>
	/// Each instance wraps exactly one Actor, and actorEvents subscribers hear about this
	/// controller's skills, turns, revives and deaths.
	/// </summary>
	public class ActorController
	{

		Actor actor;

		/// <summary>
		/// Backing field for IsPreyTarget, whose setter also shows a popup.
		/// </summary>
		private bool _isPreyTarget;

		/// <summary>
		/// Maps each skill slot to the real time at which its cooldown ends; a slot is usable once
		/// CurrentRealTime is strictly past this value.
		/// </summary>
		private Dictionary<ESkillAssignment, float> skillCooldown;
		/// <summary>
		/// The skill command now running, kept so that Destroy can cancel it; skill completion and
		/// cancel handlers set it back to null.
		/// </summary>
		private Skill currentSkill;

		/// <summary>
		/// Guard that stops a second win animation from starting until OnWinAnimFinished or Reset
		/// clears it.
		/// </summary>
		private bool playingWinAnimation;

		// These are the possible skills type for each character. 
		// Please, keep in this order, because the UI depends on this right now.
		ESkillAssignment[] skillTypes = new ESkillAssignment[]
		{ 
			ESkillAssignment.NormalAttack,
			ESkillAssignment.PassiveSkill,
			ESkillAssignment.Skill1,
			ESkillAssignment.Skill2
		};

		/// <summary>
		/// Only these two slots can be picked by the player, so GetAvailableActiveSkill and
		/// GetAllActiveSkillDescriptions look at nothing else.
		/// </summary>
		ESkillAssignment[] interactiveSkillTypes = new ESkillAssignment[]
		{ 
			ESkillAssignment.Skill1,
			ESkillAssignment.Skill2
		};

		/// <summary>
		/// Killer recorded by TriggerDeathCheck and passed on by AfterDeathAnimation when it raises
		/// the death event; turn start and turn end checks record null.
		/// </summary>
		ActorController myKiller;

		public ActorController(Actor pActor)
		{
			// Must come first: actorDataModel and every other forwarding property read through
			// this field.
			this.actor = pActor;
			Name = pActor.gameObject.name;
			ActorEvents = new ActorEvents();

			actorDataModel.OnGainedXp += OnGainedXp;

			// Setting false shows no popup; only assigning true calls ShowTextParticle.
			IsPreyTarget = false;
		}

		public string Name { get; set; }
		public EActorType ActorType
		{
			get { return actor.ActorType; }
		}

		public EAttackType AttackType
		{
			get { return actor.actorDataModel.AttackType; }
		}

		public int SlotID
		{
			get { return actor.SlotID; }
		}

		public ActorAnimController AnimController
		{
			get { return actor.ActorAnimController; }
		}

		public StatsModifierController StatsModifierController
		{
			get { return actor.StatsModifierController; }
		}

		public ActorDataModel actorDataModel
		{
			get { return actor.actorDataModel; }
		}

		private AnimEventsCallbacks AnimEventsCallbacks
		{
			get { return actor.AnimEventsCallbacks; }
		}

		private ICombatTimeService combatTimeService
		{
			get { return actor.CombatTimeService; }
		}

		private SkillDatabase skillDatabase
		{
			get { return actor.SkillDatabase; }
		}

		private IPoolModel poolModel
		{
			get { return actor.PoolModel; }
		}

		private SoundData soundData
		{
			get { return actor.actorSoundData; }
		}


		public ActorEvents ActorEvents { get; private set; }
		public Action<string> OnPlayEffect { get; set; }

		public bool IsActive
		{
			// A frozen actor is still alive but counts as inactive, and so also as untargetable.
			get { return StatsModifierController.IsAlive && !CombatStats.HasStatusEffect(EStatType.Frozen); }
		}

		public bool IsAlive
		{
			get { return StatsModifierController.IsAlive; }
		}

		public bool IsDying
		{
			get { return StatsModifierController.IsDying; }
		}

		public bool IsDead
		{
			get { return StatsModifierController.IsDead; }
		}

		public CombatStatsVO CombatStats
		{
			get { return StatsModifierController.CombatStats; }
		}

		public bool IsPreyTarget
		{
			get { return _isPreyTarget; }
			set
			{
				_isPreyTarget = value;
				// Fires on every assignment of true, even when the flag was already true, so a
				// repeated set shows the Prey popup again.
				if (value)
				{
					ShowTextParticle(EFeedbackEffectType.Prey);
				}
			}
		}

		public float Health
		{
			get { return StatsModifierController.CombatStats.Health; }
		}

		public float MaxHealth
		{
			get { return StatsModifierController.CombatStats.GetStatTotalValue(EStatType.MaxHealth); }
		}

		public Vector3 CurrentPosition
		{
			get { return AnimController.CurrentPosition; }
		}

		public bool GetSkillDescription(ESkillAssignment pSkillAssignment, out SkillDescription pDescription)
		{
			// On a miss TryGetValue leaves pDescription at its default, so callers get false
			// together with a null description.
			if (skillCollection.TryGetValue(pSkillAssignment, out pDescription))
			{
				return true;
			}

			return false;
		}

		public List<ESkillAssignment> GetAvailableActiveSkill(ESkillType type)
		{
			List<ESkillAssignment> availableActiveSkill = new List<ESkillAssignment>();

			for (int i = 0; i < interactiveSkillTypes.Length; i++)
			{
				SkillDescription desc;
				// IsSkillOutOfCooldown indexes skillCooldown directly, which is safe here because
				// OnPostConstruct adds a cooldown entry for every description it adds.
				if (GetSkillDescription(interactiveSkillTypes[i], out desc) && IsSkillOutOfCooldown(desc.SkillAssignment))
				{
					BasicSkillInfo basicInfo = skillDatabase.GetSimpleSkillListDescriptionByID(desc.SkillId.ID);

					// Only skills whose database type matches the requested type are returned,
					// e.g. a request for one type skips a ready skill of another type.
					if (basicInfo.skillType == type)
					{
						availableActiveSkill.Add(interactiveSkillTypes[i]);
					}
				}
			}

			return availableActiveSkill;
		}

		public List<SkillDescription> GetAllActiveSkillDescriptions()
		{
			List<SkillDescription> activeSkillDescriptions = new List<SkillDescription>();

			for (int i = 0; i < interactiveSkillTypes.Length; i++)
			{
				SkillDescription desc;
				if (GetSkillDescription(interactiveSkillTypes[i], out desc))
				{
					activeSkillDescriptions.Add(desc);
				}
			}

			return activeSkillDescriptions;
		}

		public bool IsSkillOutOfCooldown(ESkillAssignment pSkillAssigment)
		{
			// The comparison is strict, so a cooldown seeded at the current time does not count as
			// ready until the clock has moved on. An assignment with no entry makes the indexer
			// throw KeyNotFoundException.
			return (this.combatTimeService.CurrentRealTime > this.skillCooldown[pSkillAssigment]);
		}

		public Dictionary<ESkillAssignment, SkillDescription> skillCollection
		{
			get;
			private set;
		}

		public bool IsTaunting
		{
			get
			{
				return CombatStats.HasStatusEffect(EStatType.Taunt);
			}
		}

		public bool IsTargetable
		{
			get
			{
				return IsActive && !CombatStats.HasStatusEffect(EStatType.NotTargetable);
			}
		}


		/// <summary>
		/// Both flags return a constant false, so no actor is forced to crit or block through
		/// these.
		/// </summary>
		public bool HasAlwaysCrit
		{
			get { return false; }
		}

		public bool HasAlwaysBlock
		{
			get { return false; }
		}

		private void OnGainedXp(OnGainedXpVO pOnGainedXpVo)
		{
			// Only the LEVEL kind of progress is handled; other kinds return before UpdateXP is
			// called.
			if (pOnGainedXpVo.Type != ELevelLikeThing.LEVEL)
				return;

			if (pOnGainedXpVo.OldLevel < pOnGainedXpVo.NewLevel)
			{
				if (OnPlayEffect != null)
					OnPlayEffect.Invoke(EffectsEventConst.GetActorEventName(EActorEventTrigger.LevelUp));

				PlaySound(EActorEventTrigger.LevelUp);
				ShowTextParticle(EFeedbackEffectType.LevelUp);

				//Updates the characters stats
				CombatStats.UpdateOnLevelUp(actorDataModel);

				StatsModifierController.AddHealth(MaxHealth);
			}
			// Runs on every LEVEL gain, with or without a level change, so the XP display follows
			// plain XP gains too.
			StatsModifierController.UpdateXP(pOnGainedXpVo.OldLevel, pOnGainedXpVo.NewLevel, pOnGainedXpVo.NewXp, pOnGainedXpVo.NextLevelXp);
		}

		public void OnPostConstruct()
		{
			StatsModifierController.CombatStats.Callbacks.OnStatUpdate += OnStatUpdate;
			AnimEventsCallbacks.FootstepsSignal.AddListener(OnFootstepEvent);

			// The null checks keep entries from an earlier call to OnPostConstruct instead of
			// starting with empty dictionaries.
			if (skillCollection == null)
			{
				skillCollection = new Dictionary<ESkillAssignment, SkillDescription>();
			}

			if (skillCooldown == null)
			{
				skillCooldown = new Dictionary<ESkillAssignment, float>();
			}

			// Load the character's skills and seed the dictionary of skill info. 
			SkillDescription skillInfo = null;
			for (int i = 0; i < skillTypes.Length; i++)
			{
				// A slot with no description for this collector and star count gets neither a
				// description nor a cooldown entry.
				skillInfo = skillDatabase.GetSkillDescription(actorDataModel.CollectorID, actorDataModel.Stars, skillTypes[i]);
				if (skillInfo != null)
				{
					skillCollection[skillTypes[i]] = skillInfo;
					// Seeding with the current time starts each slot out of cooldown as soon as
					// the clock passes this moment, per the strict test in IsSkillOutOfCooldown.
					this.skillCooldown[skillTypes[i]] = combatTimeService.CurrentRealTime;
				}
			}


			//Overpower
			int level = actorDataModel.GetLevel(ELevelLikeThing.OVERPOWER);
			// The overpower passive is looked up by class type and overpower level rather than by
			// collector ID, and it is stored only when one exists for that level.
			skillInfo = skillDatabase.GetOverpowerSkillDescription(actorDataModel.ClassType, level);
			if (skillInfo != null)
			{
				skillCollection[ESkillAssignment.OverpowerPassive] = skillInfo;
				this.skillCooldown[ESkillAssignment.OverpowerPassive] = combatTimeService.CurrentRealTime;
			}
		}

		public void InitPassiveEquipmentModifiers(EquipmentBalancingModel EquipmentBalancing, List<EquipmentItemVO> equipmentItems, SkillDatabase skillDatabase)
		{

			List<SkillModifier> statModifierList = new List<SkillModifier>();
			// Gathers the modifiers for this actor's attack type from the given items into
			// statModifierList, then applies each one to the combat stats.
			CombatHelper.CollectEquipmentModifiers(AttackType, equipmentItems, ref statModifierList);

			for (int i = 0; i < statModifierList.Count; i++)
			{
				CombatStats.ApplyModifier(statModifierList[i], true);
			}

		}

		public void Destroy()
		{
			// Cancelling first stops a running skill from calling back into this controller after
			// teardown.
			if (currentSkill != null)
			{
				currentSkill.Cancel();
				currentSkill = null;
			}

			if (StatsModifierController != null)
			{
				StatsModifierController.Destroy();
				// Unsubscribed here to match the subscription made in OnPostConstruct.
				CombatStats.Callbacks.OnStatUpdate -= OnStatUpdate;
			}

			AnimEventsCallbacks.FootstepsSignal.RemoveListener(OnFootstepEvent);

			ActorEvents.Clear();
		}

		public void Move(Vector3 nextPos)
		{
			// OnWaveMoveFinished runs when the move ends and tells listeners that this actor is
			// ready to fight.
			AnimController.MoveToNextWavePosition(nextPos, OnWaveMoveFinished);
			PlaySound(EActorEventTrigger.Move);
			if (OnPlayEffect != null)
				OnPlayEffect.Invoke(EffectsEventConst.GetActorEventName(EActorEventTrigger.Move));
		}

		private void OnWaveMoveFinished()
		{
			ActorEvents.TriggerReadyToFight(this);
		}

		public void PlayWinAnimation()
		{
			PlayWinAnimation(false);
		}

		public void PlayWinAnimation(bool applyCombatWinRotation)
		{
			// A call made while the animation is playing is ignored, so the victory sound and
			// effect play once per win.
			if (playingWinAnimation)
				return;
			playingWinAnimation = true;

			AnimController.PlayWinAnimation(OnWinAnimFinished, applyCombatWinRotation);
			PlaySound(EActorEventTrigger.Victory);
			if (OnPlayEffect != null)
				OnPlayEffect.Invoke(EffectsEventConst.GetActorEventName(EActorEventTrigger.Victory));

		}

		private void OnWinAnimFinished()
		{
			playingWinAnimation = false;
		}

		public void StartSkill(Skill skill, CombatToken token, CombatCamera combatCamera, float pGlobalCooldown, ESkillAssignment pSkillAssignment)
		{
			// Hooking both callbacks makes sure the token is handed back whether the skill
			// finishes or is cancelled.
			currentSkill = skill;
			skill.OnComplete += OnSkillComplete;
			skill.OnCancel += OnSkillCancel;

			// These bindings are what the skill command reads back from its data; OnSkillComplete
			// and OnSkillCancel read the token the same way.
			skill.data.Bind<CombatCamera>(combatCamera);
			skill.data.Bind<CombatToken>(token);
			skill.data.Bind<AnimEventsCallbacks>(AnimEventsCallbacks);
			skill.data.Bind<IPoolModel>(poolModel);
			skill.data.Bind<SkillID>(skill.ID);
			skill.data.Bind<ICombatTimeService>(combatTimeService);
			skill.data.Bind<AssetBundleModel>(actor.AssetBundleModel);

			// The cooldown starts before Execute, so the slot already reads as on cooldown while
			// the skill is running.
			TriggerSkillCooldown(token.SkillAssignment, skill.cooldown, pGlobalCooldown);

			// The challenges callback is optional and is called only when something has been
			// assigned to it.
			if (Things.Get<AdventureMode.Challenges.Controllers.ChallengesCallbacks>().SkillUsed != null)
			{
				Things.Get<AdventureMode.Challenges.Controllers.ChallengesCallbacks>().SkillUsed(ActorType, actorDataModel, skill, pSkillAssignment);
			}

			ActorEvents.TriggerOnBeforeSkill(this, token.SkillAssignment, skill.cooldown, pGlobalCooldown);
			skill.Execute();
		}

		private void TriggerSkillCooldown(ESkillAssignment pSkillAssignment, float pCooldown, float pGlobalCooldown)
		{
			// Slots with no cooldown entry are not added here; only seeded slots are moved
			// forward. E.g. now = 10, cooldown = 4 gives a ready time of 14.
			if (skillCooldown.ContainsKey(pSkillAssignment))
			{
				skillCooldown[pSkillAssignment] = combatTimeService.CurrentRealTime + pCooldown;
			}

			ActorEvents.TriggerOnBeforeSkill(this, pSkillAssignment, pCooldown, pGlobalCooldown);
		}

		public void ShowTextParticle(EFeedbackEffectType type, string text = null)
		{
			actor.TextPopupSignal.Dispatch(new TextPopupVO(type, AnimController.Parent, text));
		}

		private void OnSkillComplete(IGameCommand cmd)
		{
			CombatToken token = cmd.data.Get<CombatToken>();
			ActorEvents.TriggerOnAfterSkill(this, token.SkillAssignment);
			ReturnToken(token);
			currentSkill = null;
		}

		private void OnSkillCancel(IGameCommand cmd)
		{
			CombatToken token = cmd.data.Get<CombatToken>();

			ReturnToken(token);
			currentSkill = null;
		}

		private void ReturnToken(CombatToken token)
		{
			// A null token cannot be completed, so the error is logged and nothing else happens.
			if (token == null)
			{
				LoggerUtil.LogError(LoggerTags.CombatSystem, "token is NULL!!! BAD BAD BAD. Now game is stacked!");
				return;
			}

			token.Complete();
		}

		public void ModifySkillsCooldown(float delta)
		{
			// The keys are copied into a list first, so the loop writes into the dictionary
			// without iterating it.
			List<ESkillAssignment> availableSkillTypes = new List<ESkillAssignment>(this.skillCooldown.Keys);

			for (var i = 0; i < availableSkillTypes.Count; i++)
			{
				ESkillAssignment skillType = availableSkillTypes[i];
				float now = combatTimeService.CurrentRealTime;
				// Remaining time is clamped at zero, so a ready skill is not pushed further into
				// the past. E.g. now = 10, end = 13, delta = -1 gives 3 remaining and a new end of
				// 12; a ready slot with delta = -1 stays ready at 9.
				float cd = Mathf.Max(0, this.skillCooldown[skillType] - now);
				float newCooldown = cd + now + delta;
				this.skillCooldown[skillType] = newCooldown;

				ActorEvents.TriggerOnUpdateSkillCooldown(this, skillType, newCooldown);
			}
		}

		public void ResetSkillCooldown(ESkillAssignment pSkillAssignment)
		{
			// Only Skill1 and Skill2 map to an index, so resetting any other slot is logged and
			// rejected.
			int skillIndex = GetSkillIndex(pSkillAssignment);

			if (skillIndex < 0)
			{
				LoggerUtil.LogError(LoggerTags.SkillMode, "Reset Skill Cooldown invalid skill assignment: " + pSkillAssignment);
				return;
			}

			if (skillCooldown.ContainsKey(pSkillAssignment))
			{
				// Setting the end to one second in the past makes the strict test in
				// IsSkillOutOfCooldown pass at once.
				float newCooldown = combatTimeService.CurrentRealTime - 1;
				skillCooldown[pSkillAssignment] = newCooldown;

				ActorEvents.TriggerOnUpdateSkillCooldown(this, pSkillAssignment, newCooldown);
			}
			else
			{
				LoggerUtil.LogError(LoggerTags.SkillMode, "Unable to reset skill cooldown for type " + pSkillAssignment);
			}
		}

		private int GetSkillIndex(ESkillAssignment pSkillAssignment)
		{
			// Returns 0 for Skill1, 1 for Skill2 and -1 for any other slot.
			int skillIndex = -1;

			if (pSkillAssignment == ESkillAssignment.Skill1)
			{
				skillIndex = 0;
			}
			else if (pSkillAssignment == ESkillAssignment.Skill2)
			{
				skillIndex = 1;
			}

			return skillIndex;
		}

		/// <summary>
		/// Unlike StartSkill this starts no cooldown, raises no before or after skill events and
		/// binds no AssetBundleModel.
		/// </summary>
		public void StartEquipmentPassiveSkill(Skill skill, CombatToken token, CombatCamera combatCamera, EquipmentItemVO equipmentItem)
		{
			currentSkill = skill;
			skill.OnComplete += OnEquipmentSkillComplete;
			skill.OnCancel += OnEquipmentSkillCancel;

			skill.data.Bind<CombatCamera>(combatCamera);
			skill.data.Bind<CombatToken>(token);
			skill.data.Bind<AnimEventsCallbacks>(AnimEventsCallbacks);
			skill.data.Bind<IPoolModel>(poolModel);
			skill.data.Bind<SkillID>(skill.ID);
			skill.data.Bind<ICombatTimeService>(combatTimeService);

			// The equipment item is bound only when one is given, so the skill must handle its
			// absence.
			if (equipmentItem != null)
			{
				skill.data.Bind<EquipmentItemVO>(equipmentItem);
			}

			skill.Execute();
		}

		private void OnEquipmentSkillComplete(IGameCommand cmd)
		{
			CombatToken token = cmd.data.Get<CombatToken>();

			ReturnToken(token);
			currentSkill = null;
		}

		private void OnEquipmentSkillCancel(IGameCommand cmd)
		{
			CombatToken token = cmd.data.Get<CombatToken>();

			ReturnToken(token);
			currentSkill = null;
		}

		public void ReApply(TimedModifier modifier)
		{
			// Because of the &&, the debuff-immunity roll is read only for debuffs. Unlike Apply,
			// a modifier that cannot be applied also shows the immune popup here.
			if ((modifier.type == EModifierType.Debuff && CombatStats.RollImmuneToDebuff) || !modifier.CanApply(this))
			{
				ShowTextParticle(EFeedbackEffectType.DebuffImmune);
			}
			else
			{
				StatsModifierController.refreshOrApply(modifier);
			}
		}

		public bool CanApply(PermanentModifier modifier)
		{
			return StatsModifierController.CanApply(modifier);
		}

		public bool CanApply(TimedModifier modifier)
		{
			return StatsModifierController.CanApply(modifier);
		}

		public void Apply(TimedModifier timedModifier)
		{
			// A debuff rolled as immune shows a popup; any modifier refused by CanApply is dropped
			// without feedback.
			if (timedModifier.type == EModifierType.Debuff && CombatStats.RollImmuneToDebuff)
			{
				ShowTextParticle(EFeedbackEffectType.DebuffImmune);
			}
			else if (timedModifier.CanApply(this))
			{
				timedModifier.Apply(this);
				// Applying can cancel the modifier, and a cancelled one is not stored, so it will
				// not tick or be removed later.
				if (!timedModifier.isCanceled())
				{
					StatsModifierController.Add(timedModifier);
				}
			}
		}

		public void Remove(TimedModifier timedModifier)
		{
			StatsModifierController.Remove(timedModifier);
		}

		public void Apply(PermanentModifier permanentModifier)
		{
			permanentModifier.Apply(this);
			StatsModifierController.Add(permanentModifier);
		}

		public void Remove(PermanentModifier permanentModifier)
		{
			StatsModifierController.Remove(permanentModifier);
		}

		public void OnTurnStart()
		{
			// Turn start runs in a fixed order: cleanse roll, regeneration, cooldown reduction,
			// skill reset roll, then the turn event and a death check.
			bool purifies = CombatFormulas.RollPercentDice100(CombatStats.GetStatTotalValue(EStatType.PurifyDebuffsOnAutoChance));

			if (purifies)
			{
				RemoveAllDispellableDebuffs();
			}

			float healthRecovery = CombatStats.GetStatTotalValue(EStatType.HealthRecovery);

			if (healthRecovery > 0)
			{
				// HealthRecovery is a fraction of max health, e.g. 0.05 with a maximum of 2000
				// heals 100.
				TakeHeal(healthRecovery * CombatStats.GetStatTotalValue(EStatType.MaxHealth), this);
			}


			//Equipment add cooldown reduction (positive value)
			float cooldownReduction = CombatStats.GetStatTotalValue(EStatType.CooldownReduction);
			if (cooldownReduction > 0)
			{
				// The stat is positive, so it is negated to pull every cooldown end earlier.
				ModifySkillsCooldown(-cooldownReduction);
			}

			float skillResetChance = CombatStats.GetStatTotalValue(EStatType.SkillResetChance);
			if (CombatFormulas.RollPercentDice100(skillResetChance))
			{
				// A successful reset roll picks one of the two interactive slots at even odds.
				if (CombatFormulas.RollPercentDice100(50))
				{
					ResetSkillCooldown(ESkillAssignment.Skill1);
				}
				else
				{
					ResetSkillCooldown(ESkillAssignment.Skill2);
				}
			}

			ActorEvents.TriggerTurnStart();
			// Checked after the turn event so that anything its listeners do to health this turn
			// is caught; there is no attacker, so no killer is recorded.
			TriggerDeathCheck(null);
		}

		public void OnTurnEnd()
		{
			ActorEvents.TriggerTurnEnd();
			TriggerDeathCheck(null);
		}

		public bool CanActivateSkillMode(SkillID skillID)
		{
			return StatsModifierController.CanApply(skillID.ID);
		}

		private void TriggerSurvivorEvent()
		{
			ActorEvents.TriggerOnSurvivorEvent();
		}

		public void TakeDamage(EFeedbackEffectType damageType, float damage, ActorController attacker)
		{
			EFeedbackEffectType damageFeedbackType = Restrict(damageType);
			// Damage with no attacker, such as damage over time, is labelled "_dot_" in the popup
			// key.
			string attackerName = attacker == null ? "_dot_" : attacker.Name;
			actor.DamagePopupSignal.Dispatch(new DamagePopupVO(damageFeedbackType, CurrentPosition, damage, AnimController.Parent.name + "_" + attackerName));

			// The popup is sent before health is reduced, and the hit reaction below uses the
			// unrestricted damage type.
			StatsModifierController.ReduceHealth(damage);

			// Reflected damage and killing blows play no hit animation, sound or effect.
			if (StatsModifierController.IsAlive && damageType != EFeedbackEffectType.ReflectDamage)
			{
				AnimController.PlayHitAnimation(() => { });
				PlaySound(EActorEventTrigger.GotHit);
				if (OnPlayEffect != null)
					OnPlayEffect.Invoke(EffectsEventConst.GetActorEventName(EActorEventTrigger.GotHit));
			}

		}

		public void TakeHeal(float amount, ActorController caster)
		{
			actor.DamagePopupSignal.Dispatch(new DamagePopupVO(EFeedbackEffectType.Heal, CurrentPosition, amount, AnimController.Parent.name));
			StatsModifierController.AddHealth(amount);
		}

		private EFeedbackEffectType Restrict(EFeedbackEffectType damageType)
		{
			// Popups only show simple, critical or blocked damage; any other type, such as
			// ReflectDamage, is shown as simple damage.
			switch (damageType)
			{
				case EFeedbackEffectType.SimpleDamage:
				case EFeedbackEffectType.CriticalDamage:
				case EFeedbackEffectType.BlockDamage:
					return damageType;
				default:
					return EFeedbackEffectType.SimpleDamage;
			}
		}

		private void OnStatUpdate(EStatType pStatType, bool pIsEffectActive)
		{
			// Only these four status effects have visual handlers; other stat updates are ignored
			// here.
			switch (pStatType)
			{
				case EStatType.Stunned:
					OnStunValueChanged(pIsEffectActive);
					break;
				case EStatType.Silence:
					OnSilenceChanged(pIsEffectActive);
					break;
				case EStatType.Blind:
					OnBlindChanged(pIsEffectActive);
					break;
				case EStatType.Frozen:
					OnFrozenChanged(pIsEffectActive);
					break;
			}
		}

		private void OnStunValueChanged(bool isStunned)
		{
			if (!isStunned)
			{
				if (AnimController.IsInAnimState(EAnimState.Stun))
					AnimController.EndStun();
			}
			else
			{
				ShowTextParticle(EFeedbackEffectType.Stunned);
				PlaySound(EActorEventTrigger.Stunned);
				if (OnPlayEffect != null)
					OnPlayEffect.Invoke(EffectsEventConst.GetActorEventName(EActorEventTrigger.Stunned));
				AnimController.PlayStunAnimation();
			}

			// Each status handler, whether the effect starts or ends, tells listeners when the
			// actor can no longer use skills.
			if (!CanUseSkills())
			{
				ActorEvents.TriggerCantUseSkill(this);
			}
		}

		public void OnBlindChanged(bool isBlinded)
		{
			if (isBlinded)
			{
				ShowTextParticle(EFeedbackEffectType.Blinded);
				PlaySound(EActorEventTrigger.Blinded);
				if (OnPlayEffect != null)
					OnPlayEffect.Invoke(EffectsEventConst.GetActorEventName(EActorEventTrigger.Blinded));
			}

			if (!CanUseSkills())
			{
				ActorEvents.TriggerCantUseSkill(this);
			}
		}

		public void OnFrozenChanged(bool isFrozen)
		{
			if (!isFrozen)
			{
				AnimController.EndFrozen();
			}
			else if (StatsModifierController.CombatStats.HasStatusEffect(EStatType.Frozen))
			{
				ShowTextParticle(EFeedbackEffectType.Frozen);
				PlaySound(EActorEventTrigger.Frozen);
				if (OnPlayEffect != null)
					OnPlayEffect.Invoke(EffectsEventConst.GetActorEventName(EActorEventTrigger.Frozen));
				AnimController.PlayFrozenAnimation();
			}

			if (!CanUseSkills())
			{
				ActorEvents.TriggerCantUseSkill(this);
			}
		}

		public void OnSilenceChanged(bool sSilenced)
		{
			if (sSilenced)
			{
				ShowTextParticle(EFeedbackEffectType.Silenced);
				PlaySound(EActorEventTrigger.Silenced);
				if (OnPlayEffect != null)
					OnPlayEffect.Invoke(EffectsEventConst.GetActorEventName(EActorEventTrigger.Silenced));
			}

			if (!CanUseSkills())
			{
				ActorEvents.TriggerCantUseSkill(this);
			}
		}

		public bool CanUseSkills()
		{
			// Silence blocks skills but not basic attacks, while blindness blocks attacks but not
			// skills; stun and freeze block both.
			return
				IsAlive &&
				!(
					CombatStats.HasStatusEffect(EStatType.Silence) ||
					CombatStats.HasStatusEffect(EStatType.Stunned) ||
					CombatStats.HasStatusEffect(EStatType.Frozen)
				)
			;
		}

		public bool CanAutoAttack()
		{
			return
				IsAlive &&
				!(
					CombatStats.HasStatusEffect(EStatType.Blind) ||
					CombatStats.HasStatusEffect(EStatType.Stunned) ||
					CombatStats.HasStatusEffect(EStatType.Frozen)
				)
			;
		}

		public bool CanRetaliateAttack()
		{
			return
				IsAlive &&
				!(
					CombatStats.HasStatusEffect(EStatType.Blind) ||
					CombatStats.HasStatusEffect(EStatType.Stunned) ||
					CombatStats.HasStatusEffect(EStatType.Frozen)
				)
			;
		}
		public bool CanExtraAttack()
		{
			return
				IsAlive &&
				!(
					CombatStats.HasStatusEffect(EStatType.Blind) ||
					CombatStats.HasStatusEffect(EStatType.Stunned) ||
					CombatStats.HasStatusEffect(EStatType.Frozen)
				)
			;
		}

		public void TriggerDeathCheck(ActorController pKiller)
		{
			// Only an actor whose stats are in the dying state starts death handling, so calling
			// this on healthy actors does nothing.
			if (IsDying)
			{
				myKiller = pKiller;
				TriggerDeath();
			}
		}

		public void TriggerDeath() // death that plays animation
		{
			// This revive roll decides only whether timed modifiers are stripped now;
			// AfterDeathAnimation rolls again on its own.
			bool revives = CombatStats.HasStatusEffect(EStatType.Revive);
			bool newRevives = CombatFormulas.RollPercentDice100(CombatStats.GetStatTotalValue(EStatType.ReviveChance));

			if (!StatsModifierController.IsAlive)
			{
				// Survivor keeps the actor at 1 health instead of dying, and no death animation
				// plays.
				if (CombatStats.HasStatusEffect(EStatType.Survivor))
				{
					StatsModifierController.SetHealth(1, true);
					TriggerSurvivorEvent();
				}
				else
				{
					StatsModifierController.DisableDisplay();
					StatsModifierController.SetDead();
					PlaySound(EActorEventTrigger.Death);
					// When a revive may follow, timed modifiers stay in place so that
					// AfterDeathAnimation can collect them.
					if (!revives && !newRevives)
					{
						StatsModifierController.RemoveAllTimed();
					}
					if (OnPlayEffect != null)
						OnPlayEffect.Invoke(EffectsEventConst.GetActorEventName(EActorEventTrigger.Death));

					AnimController.PlayDeathAnimation(AfterDeathAnimation);
				}
			}
		}

		public void AfterDeathAnimation() // death that comes after the animation has played
		{
			bool revives = CombatStats.HasStatusEffect(EStatType.Revive);
			bool newRevives = CombatFormulas.RollPercentDice100(CombatStats.GetStatTotalValue(EStatType.ReviveChance));

			if (revives || newRevives)
			{
				// Modifiers are taken off before the revive, and their onRemoved commands run
				// after it, each given its modifier's data.
				List<TimedModifier> tList = StatsModifierController.RemoveAllTimed();
				Revive();

				for (int i = 0; i < tList.Count; i++)
				{
					if (tList[i].onRemoved != null)
					{
						tList[i].onRemoved.data = tList[i].data;
						tList[i].onRemoved.Execute();
					}
				}

				if (newRevives)
				{
					ActorEvents.TriggerOnReviveChancePassed(this);
					// A chance revive sets health to a quarter of max, e.g. 800 max gives 200, and
					// the chance modifiers are spent so they cannot trigger again.
					StatsModifierController.SetHealth(0.25f * CombatStats.GetStatTotalValue(EStatType.MaxHealth), false);
					CombatStats.RemoveAllMods(EStatType.ReviveChance);
				}

				CombatTrackingHelper.TrackRevive(this);
			}
			else
			{
				// Only the path without a revive raises the death event, with the killer stored by
				// TriggerDeathCheck.
				ActorEvents.TriggerDeath(this, myKiller);
				AnimController.HideCorpse();
			}

		}

		public void RemoveAllDebuffs()
		{
			StatsModifierController.RemoveAllDebuffs();
		}

		public void RemoveAllDispellableDebuffs()
		{
			StatsModifierController.RemoveAllDispellableDebuffs();
		}

		public void RemoveAllDispellableBuffs()
		{
			StatsModifierController.RemoveAllDispellableBuffs();
		}

		public void Revive()
		{
			// Revive does nothing unless the stats report the actor dead.
			if (!IsDead)
				return;

			AnimController.ShowCorpse();

			StatsModifierController.Revive(1);

			StatsModifierController.EnableDisplay();

			AnimController.PlayReviveAnimation();
			if (OnPlayEffect != null)
				OnPlayEffect.Invoke(EffectsEventConst.GetActorEventName(EActorEventTrigger.Revive));
			PlaySound(EActorEventTrigger.Revive);
			ShowTextParticle(EFeedbackEffectType.Revived);

			ActorEvents.TriggerOnRevive(this);
		}

		private void OnFootstepEvent()
		{
			// Footsteps never repeat the clip played most recently, which varies consecutive
			// steps.
			PlaySound(EActorEventTrigger.Footsteps, false, false);
			if (OnPlayEffect != null)
				OnPlayEffect.Invoke(EffectsEventConst.GetActorEventName(EActorEventTrigger.Footsteps));
		}

		public void PlaySound(EActorEventTrigger trigger, bool forceLoop = false, bool canRepeatLastSound = true)
		{

			// Actors without sound data, or without a trigger map, play nothing.
			if (soundData == null || soundData.SoundTriggers == null)
				return;

			if (soundData.SoundTriggers.ContainsKey(trigger))
			{
				SoundCombatData scd = soundData.SoundTriggers[trigger];

				var sounds = new List<AudioClip>(scd.Clips);

				//Removes last played if allowed
				if (!canRepeatLastSound && scd.Clips.Count > 1)
				{
					float maxLastTimeTrigger = -1;
					int index = -1;
					for (int i = 0; i < scd.Clips.Count; i++)
					{
						float lastPlayed = SoundManager.Instance.GetLastTimePlayed(scd.Clips[i].name);
						if (lastPlayed > maxLastTimeTrigger)
						{
							maxLastTimeTrigger = lastPlayed;
							index = i;
						}
					}

					if (index >= 0)
					{
						sounds.RemoveAt(index);
					}
				}

				int pos = NewSimpleRandom.NextInt(0, sounds.Count);

				// Clip, anchor and loop are set on the value returned by Clone, not on scd.AudioVO
				// itself.
				AudioSourceVO aSource = scd.AudioVO.Clone();
				aSource.Clip = sounds[pos];
				aSource.AnchorTransform = AnimController.Parent;

				if (forceLoop)
				{
					aSource.Loop = true;
				}
				SoundManager.Instance.PlaySound(aSource);
			}
		}

		public void StopSound(EActorEventTrigger trigger)
		{
			if (soundData != null && soundData.SoundTriggers != null && soundData.SoundTriggers.ContainsKey(trigger))
			{
				SoundCombatData scd = soundData.SoundTriggers[trigger];

				// Only audio sources under this actor's parent transform whose current clip
				// belongs to the trigger are stopped.
				AudioSource[] sources = AnimController.Parent.GetComponentsInChildren<AudioSource>();

				for (int i = 0; i < sources.Length; i++)
				{
					if (scd.Clips.Contains(sources[i].clip))
					{
						SoundManager.Instance.Stop(sources[i].clip, false);
					}
				}
			}
		}

		public void Reset()
		{
			// Clears only the win-animation guard, so a new win animation can start.
			playingWinAnimation = false;
		}

	}
}
