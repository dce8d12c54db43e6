/*
 * Resolves one skill hit in the command graph. Execute takes the CombatToken and SkillDescription
 * from the shared data and puts the optional stat grants on the attacker. For each target it then
 * deals damage, applies lifesteal and reflect, and runs the death check, and it removes the grants
 * before Complete. GetTargets decides who is hit.
 */
using System.Collections.Generic;
using QuabeTo.CommandSystem.Attributes;
using QuabeTo.CommandSystem.Commands;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.Hellraiser.SkillSystem.Helpers;

namespace ElroRia.Hellraiser.SkillSystem.Commands
{
	/// <summary>
	/// Deals the skill's damage to its targets: the forced target slots of the token, else the
	/// standard attack target of the enemy wave. The damage percentage (a percent of the attack
	/// stat) and the attack's lifesteal come from the skill description's balancing values; no
	/// lifesteal key means none. withPenetration, ignoreDefense and
	/// alwaysCritChance grant the attacker Penetration, IgnoreDefense and AlwaysCrit for this hit.
	/// </summary>
	[Node("Apply skill damage", "Apply skill damage to targets")]
	public class ApplySkillDamageCommand : GameCommand
	{
		public string balancingKey;
		public string balancingLifeStealKey;
		public bool withPenetration;
		public bool ignoreDefense;
		public bool alwaysCritChance;

		/// <summary>
		/// Clone copies every public field by hand, so a field added to the class must be added
		/// here too, or clones lose it.
		/// </summary>
		public override IGameCommand Clone()
		{
			return new ApplySkillDamageCommand()
			{
				balancingKey = balancingKey,
				balancingLifeStealKey = balancingLifeStealKey,
				withPenetration = withPenetration,
				ignoreDefense = ignoreDefense,
				alwaysCritChance = alwaysCritChance,
			};
		}

		public override void Execute()
		{
			base.Execute();
			var token = data.Get<CombatToken>();
			var description = data.Get<SkillDescription>();
			ActorController attacker = token.Attacker;

			float skillAttackPercentage = description.GetBalancingValue(balancingKey);
			float attackLifeSteal = string.IsNullOrEmpty(balancingLifeStealKey) ? 0 : description.GetBalancingValue(balancingLifeStealKey);

			// The grant instances are kept so the very same objects can be removed after the loop.
			var grants = new List<SkillModifier>();
			if (withPenetration) grants.Add(new SkillModifier(EStatType.Penetration, "ApplySkillDamageCommand", 1, EquipmentStatType.absolute));
			if (ignoreDefense) grants.Add(new SkillModifier(EStatType.IgnoreDefense, "ApplySkillDamageCommand", 1, EquipmentStatType.absolute));
			if (alwaysCritChance) grants.Add(new SkillModifier(EStatType.AlwaysCrit, "ApplySkillDamageCommand", 1, EquipmentStatType.absolute));
			for (int i = 0; i < grants.Count; i++) attacker.CombatStats.ApplyModifier(grants[i], false);

			List<SlotVO> targets = GetTargets(token);
			for (int i = 0; i < targets.Count; i++)
			{
				ActorController defender = targets[i].Actor;
				// critBlock is a multiplier that also picks the feedback: 1.5 shows
				// CriticalDamage, 0.5 shows BlockDamage, and exactly 1 shows SimpleDamage.
				float critBlock = token.GetCritBlockModifier(defender, token.SkillAssignment);
				float damage = token.Formulas.CalculateFinalDamage(token, defender, skillAttackPercentage, targets.Count, token.ActionType, 0, critBlock);

				EFeedbackEffectType feedback = critBlock > 1 ? EFeedbackEffectType.CriticalDamage : critBlock < 1 ? EFeedbackEffectType.BlockDamage : EFeedbackEffectType.SimpleDamage;
				defender.TakeDamage(feedback, damage, attacker);
				// Defenders are appended to the token's list; nothing here clears it.
				token.AttackedActors.Add(defender);

				float lifeSteal = token.Formulas.CalculateLifeSteal(damage, attacker, attackLifeSteal);
				// Lifesteal is worked out per target from that target's damage, so hitting three
				// targets can heal three times.
				if (lifeSteal > 0) attacker.TakeHeal(lifeSteal, attacker);

				float reflect = token.Formulas.CalculateReflectDamage(damage, defender);
				if (reflect > 0) attacker.TakeDamage(EFeedbackEffectType.ReflectDamage, reflect, defender);

				// The death check comes after lifesteal and reflect, which still use the defender
				// before it may die.
				defender.TriggerDeathCheck(attacker);
			}

			// Grants are removed only after every target is hit, so all targets face the same
			// boosted stats.
			for (int i = 0; i < grants.Count; i++) attacker.CombatStats.RemoveModifier(grants[i], false);
			Complete();
		}

		private static List<SlotVO> GetTargets(CombatToken token)
		{
			var targets = new List<SlotVO>();
			// Forced targets replace the standard choice entirely. Empty or dead slots are
			// skipped, and if all are, the list stays empty and no one is hit, with no fallback.
			if (token.ForcedTargets != null && token.ForcedTargets.Count > 0)
			{
				for (int i = 0; i < token.ForcedTargets.Count; i++)
				{
					SlotVO slot = token.Enemies.GetSlot(token.ForcedTargets[i]);
					if (slot != null && slot.Actor != null && slot.Actor.IsAlive) targets.Add(slot);
				}
				return targets;
			}
			SlotVO target = TargetDeterminationHelper.ChooseStandardAttackTarget(token.Enemies.Slots, token.Enemies.Type);
			// Without forced targets, at most one actor is hit.
			if (target != null) targets.Add(target);
			return targets;
		}
	}
}
