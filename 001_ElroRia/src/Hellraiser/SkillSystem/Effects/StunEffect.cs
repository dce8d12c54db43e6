/*
 * Stuns a target by adding an absolute 1 to its Stunned stat. CanApply rejects actors whose combat
 * stats carry the stun immunity status, so immunity is checked through that method rather than
 * inside Apply.
 */
using QuabeTo.CommandSystem.Attributes;
using QuabeTo.CommandSystem.Commands;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.SkillSystem.Enums;
using UnityEngine;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.SkillSystem.Effects
{
    [Node("Effect: Stun", "Stun Target.")]
    public class StunEffect : BaseSkillModifierEffect
    {
        /// <summary>
        /// Attack type setting, copied along by Clone.
        /// </summary>
        public EAttackType type = EAttackType.Physical;


        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            ApplySkillModifier(EStatType.Stunned, 1, EquipmentStatType.absolute);
        }

        /// <summary>
        /// Returns false when the actor has the ImmuneToStun status effect, which blocks the stun
        /// for that actor.
        /// </summary>
        public override bool CanApply(ActorController actor)
        {
            return !actor.CombatStats.HasStatusEffect(EStatType.ImmuneToStun);
        }

        /// <summary>
        /// Copies the attack type, target and skill ID provider into the new node.
        /// </summary>
        public override IGameCommand Clone()
        {
            return new StunEffect()
            {
                type = type,
                target = target,
                skillIDProvider = skillIDProvider
            };
        }
    }
}
