/*
 * Adds a fixed absolute 1 to the target's Survivor stat when applied, with no balancing lookup.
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
	[Node("Effect: Add Survivor to target", "Add Survivor to target.")]
	public class SurvivorEffect : BaseSkillModifierEffect
	{
		public override IGameCommand Clone()
		{
			return new SurvivorEffect()
			{
				target = target,
				skillIDProvider = skillIDProvider
			};
		}

		public override void Apply(ActorController actor)
		{
			base.Apply(actor);
			// Fixed value; the modifier is tagged with this effect's skill ID provider like the
			// other effects.
			ApplySkillModifier(EStatType.Survivor, 1, EquipmentStatType.absolute);
		}

	}
}
