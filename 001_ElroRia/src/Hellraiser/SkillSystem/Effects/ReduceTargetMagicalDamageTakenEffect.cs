/*
 * Lowers a target's magical damage taken stat when applied. Apply fetches the skill description
 * from the command data, reads the reduction under the balancing key and applies it negated as an
 * absolute skill modifier.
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
	[Node("Effect: Reduce Magical Damage Taken", "Reduce Physical Damage Taken multiplier of target.")]
	public class ReduceTargetMagicalDamageTakenEffect : BaseSkillModifierEffect
	{
		/// <summary>
		/// Key of the reduction amount in the skill description's balancing data; Apply negates it,
		/// so 20 becomes -20.
		/// </summary>
		public string balancingKey = "buff_reduceMagicalDamageTaken_value";

		/// <summary>
		/// Copies the key, target and skill ID provider so the clone applies the same modifier.
		/// </summary>
		public override IGameCommand Clone()
		{
			return new ReduceTargetMagicalDamageTakenEffect()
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
			// Absolute type means StatFloat adds the negated value before any percentage scaling.
			ApplySkillModifier(EStatType.MagicalDamageTaken, -skillDesc.GetBalancingValue(balancingKey), EquipmentStatType.absolute);
		}
		

	}
}
