/*
 * Turns the target undead when applied by adding four fixed absolute modifiers in one Apply call:
 * the Undead flag, an always-crit flag for auto attacks, retaliation chance and a defense-ignoring
 * flag for auto attacks. None of them read balancing data.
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
	[Node("Effect: Add Undead to target", "Add Undead to target.")]
	public class UndeadEffect : BaseSkillModifierEffect
	{
		public override IGameCommand Clone()
		{
			return new UndeadEffect()
			{
				target = target,
				skillIDProvider = skillIDProvider
			};
		}

		public override void Apply(ActorController actor)
		{
			base.Apply(actor);
			ApplySkillModifier(EStatType.Undead, 1, EquipmentStatType.absolute);
			ApplySkillModifier(EStatType.AlwaysCritChanceAutoAttackOnly, 1, EquipmentStatType.absolute);
            // Absolute 50 added to retaliation chance; the other three modifiers add 1.
            ApplySkillModifier(EStatType.RetaliationChance, 50, EquipmentStatType.absolute);
            ApplySkillModifier(EStatType.IgnoreDefenseAutoAttackOnly, 1, EquipmentStatType.absolute);
		}

	}
}
