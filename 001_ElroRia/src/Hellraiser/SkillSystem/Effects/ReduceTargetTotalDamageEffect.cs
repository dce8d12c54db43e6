/*
 * Lowers a target's total damage stat, acting as a debuff on that target's outgoing damage. Apply
 * fetches the skill description, reads the amount under the balancing key and applies it negated
 * as an absolute skill modifier.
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
	[Node("Effect: Reduce Target Total Damage", "Reduce Total Damage multiplier of target.")]
	public class ReduceTargetTotalDamageEffect : BaseSkillModifierEffect
	{
		/// <summary>
		/// Key of the debuff amount in the skill description's balancing data; Apply negates it, so
		/// 12 becomes -12.
		/// </summary>
		public string balancingKey = "debuff_reduceTotalDamage_value";

		/// <summary>
		/// Copies the key, target and skill ID provider so the clone applies the same debuff.
		/// </summary>
		public override IGameCommand Clone()
		{
			return new ReduceTargetTotalDamageEffect()
			{
				balancingKey = balancingKey,
				target = target,
				skillIDProvider = skillIDProvider
			};
		}

		public override void Apply(ActorController actor)
		{
			base.Apply(actor);
			var skillDesc = data.Get<SkillDescription>();
			ApplySkillModifier(EStatType.TotalDamage, -skillDesc.GetBalancingValue(balancingKey), EquipmentStatType.absolute);
		}
		

	}
}
