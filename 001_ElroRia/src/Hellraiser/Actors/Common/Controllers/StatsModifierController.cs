/*
 * Manages one actor's combat state: a CombatStatsVO built from its ActorDataModel, the health and
 * death flags, and the lists of active permanent and timed modifiers. Health and XP changes are
 * written to CombatStats and forwarded to the StatusController bars, and adding or removing a
 * modifier also updates its icon there. Each added modifier gets modifier_OnComplete subscribed,
 * so a completed modifier leaves its list and loses its icon. Skill modifiers applied to or
 * removed from CombatStats start or stop status effects through the EffectsManager; Destroy
 * unhooks those listeners and empties both lists.
 */
using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.Actors.Common.Controllers
{
	public class StatsModifierController
	{
		public StatsModifierController(ActorDataModel pActorDataModel, StatusController statusController, ElroRia.Hellraiser.Actors.EffectsHandling.Components.EffectsManagerComponent effectsManager)
		{
			CombatStats = new CombatStatsVO(pActorDataModel);

			CombatStats.Callbacks.OnPostSkillModifierApplied.AddListener(AddStatusEffect);
			CombatStats.Callbacks.OnPostSkillModifierRemoved.AddListener(RemoveStatusEffect);

			IsDead = false;
			this.StatusController = statusController;
			this.EffectsManager = effectsManager;

		}

		#region Fields

		public CombatStatsVO CombatStats { get; private set; }
		public StatusController StatusController { get; set; }
		public ElroRia.Hellraiser.Actors.EffectsHandling.Components.EffectsManagerComponent EffectsManager { get; private set; }

		#region ModifierChecks

		private List<PermanentModifier> activePermanentModifiers = new List<PermanentModifier>();
		private List<TimedModifier> activeTimedModifiers = new List<TimedModifier>();

		#endregion

		#endregion

		#region Stats Handling


		public void Destroy()
		{
			activeTimedModifiers.Clear();
			activePermanentModifiers.Clear();

			CombatStats.Callbacks.OnPostSkillModifierApplied.RemoveListener(AddStatusEffect);
			CombatStats.Callbacks.OnPostSkillModifierRemoved.RemoveListener(RemoveStatusEffect);

		}

		public bool IsAlive
		{
			// Health at or below zero still counts as alive while the Undead status effect is
			// active.
			get { return CombatStats.Health > 0 || CombatStats.HasStatusEffect(EStatType.Undead); }
		}

		public bool IsDying
		{
			// True in the window after health has run out but before SetDead has been called.
			get { return !IsAlive && !IsDead; }
		}

		/// <summary>
		/// Changes only through SetDead and Revive; health reaching zero does not set it by itself.
		/// </summary>
		public bool IsDead { get; private set; }

		public void SetDead()
		{
			if (IsDead) return;
			IsDead = true;
		}

		/// <summary>
		/// Works only on an actor already marked dead. It clears the flag and writes health
		/// directly, defaulting to 1, which bypasses the IsAlive check that SetHealth and
		/// ModifyHealth apply.
		/// </summary>
		public void Revive(float health = 1)
		{
			if (!IsDead) return;

			IsDead = false;

			Internal_SetHealth(health);
		}

		public void ReduceHealth(float damage)
		{
			ModifyHealth(-damage);
		}

		public void AddHealth(float health)
		{
			ModifyHealth(health);
		}

		private void ModifyHealth(float healthModifier)
		{
			// Damage and healing are ignored once the actor is not alive, so a zero-health actor
			// without Undead cannot be healed back through this path. This class adds the value
			// without applying any bound.
			if (!IsAlive) return;
			Internal_ModifyHealth(healthModifier);

		}
		public void SetHealth(float health, bool ignoreDeath = false)
		{
			// With ignoreDeath set to true, health is written even for a non-living actor, and
			// IsDead is left as it is.
			if (!ignoreDeath && !IsAlive) return;

			Internal_SetHealth(health);
		}

		private void Internal_ModifyHealth(float healthModifier)
		{
			CombatStats.Health += healthModifier;
			this.StatusController.UpdateHealthBar(CombatStats.Health, CombatStats.GetStatTotalValue(EStatType.MaxHealth));
		}
		private void Internal_SetHealth(float health)
		{
			CombatStats.Health = health;
			this.StatusController.UpdateHealthBar(CombatStats.Health, CombatStats.GetStatTotalValue(EStatType.MaxHealth));

		}

		public void UpdateXP(int startLevel, int endLevel, float newXp, float nextLvlXp)
		{
			this.StatusController.UpdateXpBar(startLevel, endLevel, newXp, nextLvlXp);
		}

		#endregion

		#region TimeBasedModifier
		private void AddModifierIcon (BaseModifier modifier)
		{
			this.StatusController.AddModifierIcon(modifier);
		}

		private void RemoveModifierIcon (BaseModifier modifier)
		{
			this.StatusController.RemoveModifierIcon (modifier);

		}

		#endregion 

		#region Internal

		#region Effects

		private void AddStatusEffect(SkillModifier modifier)
		{
			EffectsManager.PlayStatusEffect(modifier);
		}

		private void RemoveStatusEffect(SkillModifier modifier)
		{
			EffectsManager.RemoveStatusEffect(modifier);
		}

		#endregion

		#endregion

		#region Display Handling

		public void DisableDisplay()
		{
			this.StatusController.gameObject.SetActive (false);
		}

		public void EnableDisplay()
		{
			this.StatusController.gameObject.SetActive (true);
		}

		#endregion

		#region PermanentModifiers

		/// <summary>
		/// Nothing here checks for duplicates; CanApply(PermanentModifier) is the separate test for
		/// an equal ID.
		/// </summary>
		public void Add(PermanentModifier permanentModifier)
		{
			permanentModifier.OnComplete += modifier_OnComplete;
			activePermanentModifiers.Add(permanentModifier);

			if(permanentModifier.showIcon)
				AddModifierIcon(permanentModifier);

			this.StatusController.UpdateHealthbarColor ();
		}

		public void Add(TimedModifier timedModifier)
		{
			timedModifier.OnComplete += modifier_OnComplete;
			activeTimedModifiers.Add(timedModifier);

			if(timedModifier.showIcon)
				AddModifierIcon(timedModifier);

			this.StatusController.UpdateHealthbarColor ();
		}

		/// <summary>
		/// Unsubscribes first, then routes the modifier by its runtime type. If the modifier is not
		/// in the matching list, Remove returns at once.
		/// </summary>
		void modifier_OnComplete(QuabeTo.CommandSystem.Commands.IGameCommand modifier)
		{
			modifier.OnComplete -= modifier_OnComplete;
			if (modifier is TimedModifier)
				Remove(modifier as TimedModifier);
			else
				Remove(modifier as PermanentModifier);
		}

		public void Remove(TimedModifier timedModifier)
		{
			// The result of List.Remove also acts as a guard, so removing the same modifier a
			// second time does nothing and its icon is not removed twice.
			if (!activeTimedModifiers.Remove(timedModifier))
				return;

			timedModifier.OnComplete -= modifier_OnComplete;

			RemoveModifierIcon(timedModifier);
		}

		public void Remove(PermanentModifier permanentModifier)
		{
			if (!activePermanentModifiers.Remove(permanentModifier))
				return;

			permanentModifier.OnComplete -= modifier_OnComplete;

			RemoveModifierIcon (permanentModifier);
		}

		/// <summary>
		/// Modifiers with a matching owner stay in the list but are marked inactive and lose their
		/// icon; EnablePermanentByActor reverses both for the same owner.
		/// </summary>
		public void DisablePermanentByActor(ActorController actor)
		{
			for (var i = 0; i < activePermanentModifiers.Count; i++)
			{
				var modifier = activePermanentModifiers[i];
				if(modifier.owner == actor)
				{
					modifier.IsActive = false;
					RemoveModifierIcon (modifier);
				}
			}
		}

		public void EnablePermanentByActor(ActorController actor)
		{
			for (var i = 0; i < activePermanentModifiers.Count; i++)
			{
				var modifier = activePermanentModifiers[i];
				if(modifier.owner == actor)
				{
					modifier.IsActive = true;
					AddModifierIcon(modifier);
				}
			}
		}

		public bool CanApply(PermanentModifier modifier)
		{
			for (var i = 0; i < activePermanentModifiers.Count; i++)
			{
				var otherModifier = activePermanentModifiers[i];
				if(modifier.ID == otherModifier.ID)
					return false;
			}
			return true;
		}

		public bool CanApply(TimedModifier modifier)
		{
			for (var i = 0; i < activeTimedModifiers.Count; i++)
			{
				var otherModifier = activeTimedModifiers[i];
				if(modifier.ID == otherModifier.ID)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Checks timed modifiers only, and matches by substring: skillId "fire" blocks any active
		/// ID that contains it, such as "fire_burn".
		/// </summary>
		public bool CanApply(string skillId)
		{
			for (var i = 0; i < activeTimedModifiers.Count; i++)
			{
				var modifier = activeTimedModifiers[i];
				if(modifier.ID.Contains(skillId))
					return false;
			}
			return true;
		}

		#endregion

		#region RemoveEffects

		public System.Collections.Generic.List<TimedModifier> RemoveAllTimed()
		{
			List<TimedModifier> modifiers = new List<TimedModifier>();
			// Each Cancel must remove the head of activeTimedModifiers, as modifier_OnComplete
			// does through Remove, or this loop never ends. The returned list keeps the original
			// order.
			while (activeTimedModifiers.Count > 0)
			{
				modifiers.Add(activeTimedModifiers[0]);
				activeTimedModifiers[0].Cancel();
			}
			return modifiers;
		}

		public void RemoveAllDebuffs()
		{
			// Walking backwards keeps the unvisited lower indices valid when Cancel removes the
			// current entry through the OnComplete handler.
			for(int i = activeTimedModifiers.Count - 1; i >= 0; i--)
			{
				if(activeTimedModifiers[i].type == EModifierType.Debuff)
					activeTimedModifiers[i].Cancel();
			}
		}

		public void RemoveAllDispellableDebuffs()
		{
			for(int i = activeTimedModifiers.Count - 1; i >= 0; i--)
			{
				if(activeTimedModifiers[i].type == EModifierType.Debuff && activeTimedModifiers[i].canBeDispelled)
					activeTimedModifiers[i].Cancel();
			}
		}

		public void RemoveAllDispellableBuffs()
		{
			for(int i = activeTimedModifiers.Count - 1; i >= 0; i--)
			{
				if(activeTimedModifiers[i].type == EModifierType.Buff && activeTimedModifiers[i].canBeDispelled)
					activeTimedModifiers[i].Cancel();
			}
		}

		public TimedModifier DispelRandomEffect(EModifierType type)
		{
			List<TimedModifier> possibleEffects = new List<TimedModifier>();
			for(var i = 0; i < activeTimedModifiers.Count; i++)
			{
				if(activeTimedModifiers[i].type == type && activeTimedModifiers[i].canBeDispelled)
					possibleEffects.Add(activeTimedModifiers[i]);
			}

			// Returns null when no dispellable modifier of the given type is active; otherwise one
			// candidate is picked at random and dispelled.
			if (possibleEffects.Count > 0)
			{
				int rndIndex = EvmeTro.RockyCore.Random.NewSimpleRandom.NextInt(0, possibleEffects.Count);
				var dispelledEffect = possibleEffects[rndIndex];
				dispelledEffect.Dispel();
				return dispelledEffect;
			}
			return null;
		}

		public List<TimedModifier> DispelAllEffects(EModifierType type)
		{
			List<TimedModifier> dispelledEffects = new List<TimedModifier>();
			// The backward walk keeps indices valid if Dispel removes the entry, and means the
			// returned list runs from the last added modifier to the first.
			for (var i = activeTimedModifiers.Count - 1; i >= 0; i--)
			{
				if (activeTimedModifiers[i].type == type && activeTimedModifiers[i].canBeDispelled)
				{
					dispelledEffects.Add(activeTimedModifiers[i]);
					activeTimedModifiers[i].Dispel();
				}
			}
			return dispelledEffects;
		}

		public void ModifyModifierTurnCount(int turnDelta, int count = -1)
		{
			var modifiersAffected = new System.Collections.Generic.List<TimedModifier>();
			// Iterates over a copy, so modifiers that end and leave activeTimedModifiers during
			// ModifyTurnCount do not disturb the loop.
			modifiersAffected.AddRange(activeTimedModifiers);

			for (var i = modifiersAffected.Count - 1; i >= 0; i--)
			{
				modifiersAffected[i].ModifyTurnCount(turnDelta);
			}
		}

		public void ModifyBuffTurnCount(int turnDelta, int amount = -1)
		{
			// A positive amount caps how many dispellable buffs change, counted from the end of
			// the list, where the most recently added ones sit; zero or a negative amount affects
			// all of them. With amount 2 and three such buffs, only the last two change.
			var count = activeTimedModifiers.Count;
			if (amount > 0)
				count = amount;

			for (var i = activeTimedModifiers.Count - 1; i >= 0; i--)
			{
				var mod = activeTimedModifiers[i];
				if (mod.type == EModifierType.Buff && mod.canBeDispelled)
				{
					mod.ModifyTurnCount(turnDelta);
					count--;
					if (count <= 0)
					{
						break; 
					}
				}
			}
		}

		public void refreshOrApply(TimedModifier modifier)
		{
			// Only refreshes the duration of active entries with the same ID. When none matches,
			// the passed modifier is not added.
			for (var i = 0; i < activeTimedModifiers.Count; i++)
			{
				var timedModifier = activeTimedModifiers[i];
				if (modifier.ID == timedModifier.ID)
					timedModifier.RefreshDuration();
			}
		}

		#endregion
	}
}
