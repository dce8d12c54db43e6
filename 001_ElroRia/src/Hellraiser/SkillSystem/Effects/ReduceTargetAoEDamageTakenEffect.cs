/*
 * Lowers a target's AoE damage taken stat when applied. Apply reads the skill description from the
 * command data, looks up the reduction under a balancing key and hands its negation to the shared
 * skill-modifier path as an absolute value.
 */
using QuabeTo.CommandSystem.Attributes;
using QuabeTo.CommandSystem.Commands;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.SkillSystem.Enums;
using UnityEngine;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.SkillSystem.Effects
{
	[Node("Effect: Reduce AoE Damage Taken", "Reduce AoE Damage Taken multiplier of target.")]
	public class ReduceTargetAoEDamageTakenEffect : BaseSkillModifierEffect
	{
		/// <summary>
		/// Key of the reduction amount in the skill description's balancing data; Apply negates it,
		/// so a stored 15 becomes a -15 modifier.
		/// </summary>
		public string balancingKey = "buff_reduceAoEDamageTaken_value";
		public string balancingTargetCountKey = "buff_reduceAoEDamageTaken_targetsCount";
		
		
		/// <summary>
		/// Copies every configurable field, including the target-count key, so a cloned node
		/// carries the same setup as this one.
		/// </summary>
		public override IGameCommand Clone()
		{
			return new ReduceTargetAoEDamageTakenEffect()
			{
				balancingKey = balancingKey,
				target = target,
				skillIDProvider = skillIDProvider,
				balancingTargetCountKey = balancingTargetCountKey
			};
		}

		public override void Apply(ActorController actor)
		{
			base.Apply(actor);
			var skillDesc = data.Get<SkillDescription>();
			// Absolute modifiers go to StatFloat's additive list, so a value of 15 subtracts 15
			// before percentage modifiers scale the stat.
			ApplySkillModifier(EStatType.AoEDamageTaken, -skillDesc.GetBalancingValue(balancingKey), EquipmentStatType.absolute);
		}
		

	}
}
