/*
 * Defines skill effect nodes that each push one stat modifier onto an actor through the shared
 * BaseSkillModifierEffect.ApplySkillModifier call. Every Apply first runs base.Apply and then
 * passes three things: a stat type, a value and a mode. The value is either a number looked up
 * from the SkillDescription in this.data under the node's balancingKey, or a fixed 1 for on/off
 * states such as immunities, taunt, silence or not-targetable. Clone builds a fresh node that
 * carries only the configurable fields: target, skillIDProvider and, where the class has one,
 * balancingKey. Each class carries a Node attribute holding a display title and a description
 * string.
 */
namespace ElroRia.Hellraiser.SkillSystem.Effects
{
    using QuabeTo.CommandSystem.Attributes;
    using QuabeTo.CommandSystem.Commands;
    using ElroRia.Hellraiser.Actors.Common.Controllers;
    using ElroRia.Hellraiser.BalancingData.Models.Generated;
    using ElroRia.Hellraiser.SkillSystem.Enums;

    /// <summary>
    /// Adds a CriticalChance modifier in absolute mode, sized by the skill's balancing data. For
    /// example, with the default key, whatever number the SkillDescription stores under
    /// buff_modifyCritChance_value is handed to ApplySkillModifier as the amount.
    /// </summary>
    [Node("Effect: Modify Target Crit Chance", "Modify Crit Chanceof target.")]
    public class ModifyTargetCritChanceEffect : BaseSkillModifierEffect
    {
        /// <summary>
        /// Public so each node instance can point at a different balancing entry. The string here
        /// is only the default and must name an entry in the SkillDescription that Apply reads.
        /// </summary>
        public string balancingKey = "buff_modifyCritChance_value";

        /// <summary>
        /// Copies exactly the three configurable fields into a new instance. Anything else on the
        /// object, including the data read in Apply, is not carried over. A field added to this
        /// class must also be added here, or clones will fall back to the field's default.
        /// </summary>
        public override IGameCommand Clone()
        {
            return new ModifyTargetCritChanceEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            // Runs the shared base behaviour before this.data is read and the modifier is applied,
            // so whatever the base prepares is in place first. The same ordering is kept in every
            // Apply in this file.
            base.Apply(actor);
            // The amount comes from the skill's own description, so the same node and key can
            // yield different amounts for different skills.
            var skillDescription = this.data.Get<SkillDescription>();
            // Absolute mode: the looked-up value is passed as a flat amount. Only the Defense,
            // Initiative and MaxHealth nodes in this file use percentage mode instead.
            this.ApplySkillModifier(EStatType.CriticalChance, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Same pattern as the crit chance node, but it writes the CriticalDamage stat with an absolute
    /// value read from buff_modifyCritDamage_value.
    /// </summary>
    [Node("Effect: Modify Target Crit Damage", "Modify Crit Damage of target.")]
    public class ModifyTargetCritDamageEffect : BaseSkillModifierEffect
    {
        /// <summary>
        /// Default balancing entry for crit damage; it can be overridden per node and is copied by
        /// Clone.
        /// </summary>
        public string balancingKey = "buff_modifyCritDamage_value";

        public override IGameCommand Clone()
        {
            return new ModifyTargetCritDamageEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.CriticalDamage, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// One of the three percentage-mode nodes here. The value under buff_modifyTargetDefense_value
    /// is tagged EquipmentStatType.percentage rather than absolute when applied to Defense.
    /// </summary>
    [Node("Effect: Modify Target Defense", "Reduce Total Defense of target.")]
    public class ModifyTargetDefenseEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_modifyTargetDefense_value";

        public override IGameCommand Clone()
        {
            return new ModifyTargetDefenseEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.Defense, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.percentage);
        }
    }

    /// <summary>
    /// Targets EStatType.HealingDone. The next class uses HealingTaken with its own key, so the two
    /// stats are tuned through separate balancing entries.
    /// </summary>
    [Node("Effect: Modify Target Heal Done", "Modify heal done by target.")]
    public class ModifyTargetHealDoneEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_modifyTargetHealDone_value";

        public override IGameCommand Clone()
        {
            return new ModifyTargetHealDoneEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.HealingDone, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Counterpart of the heal-done node: absolute HealingTaken amount from
    /// buff_modifyTargetHealTaken_value.
    /// </summary>
    [Node("Effect: Modify Target Heal Taken", "Modify heal taken by target.")]
    public class ModifyTargetHealTakenEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_modifyTargetHealTaken_value";

        public override IGameCommand Clone()
        {
            return new ModifyTargetHealTakenEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.HealingTaken, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Flag-style node with no balancingKey. Apply always passes a fixed 1 in absolute mode, so
    /// balancing data cannot change its amount. For the same reason, Clone copies only target and
    /// skillIDProvider.
    /// </summary>
    [Node("Effect: Immune to All Damage", "Give Immunity to All Damage.")]
    public class ModifyTargetImmuneToAllDamageEffect : BaseSkillModifierEffect
    {
        public override IGameCommand Clone()
        {
            return new ModifyTargetImmuneToAllDamageEffect()
                   {
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        /// <summary>
        /// Reads nothing from this.data, unlike the tunable nodes, so only base.Apply and the fixed
        /// modifier run here.
        /// </summary>
        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            this.ApplySkillModifier(EStatType.ImmuneToAllDamage, 1, EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Unlike the flag nodes around it, this one is tunable. ImmuneToDebuffChance gets its amount
    /// from buff_modifyImmuneToDebuffChance_value instead of a fixed 1.
    /// </summary>
    [Node("Effect: Modify Target Immune To Debuff Chance", "Modify chance to became immune to all debuffs.")]
    public class ModifyTargetImmuneToDebuffChanceEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_modifyImmuneToDebuffChance_value";
        public override IGameCommand Clone()
        {
            return new ModifyTargetImmuneToDebuffChanceEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.ImmuneToDebuffChance, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Fixed-value counterpart of the previous node: the ImmuneToDebuffs stat is always set with 1
    /// and is not read from balancing data.
    /// </summary>
    [Node("Effect: Immune to Debuffs", "Give Immunity to Debuffs.")]
    public class ModifyTargetImmuneToDebuffEffect : BaseSkillModifierEffect
    {
        public override IGameCommand Clone()
        {
            return new ModifyTargetImmuneToDebuffEffect()
                   {
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            this.ApplySkillModifier(EStatType.ImmuneToDebuffs, 1, EquipmentStatType.absolute);
        }
    }
    /// <summary>
    /// Flag node for EStatType.ImmuneToDoT, set to 1 in absolute mode.
    /// </summary>
    [Node("Effect: Give Target Immune To DoT", "Give Target Immune To DoT.")]
    public class ModifyTargetImmuneToDoTEffect : BaseSkillModifierEffect
    {
        public override IGameCommand Clone()
        {
            return new ModifyTargetImmuneToDoTEffect()
                   {
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            this.ApplySkillModifier(EStatType.ImmuneToDoT, 1, EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Flag node for EStatType.ImmuneToDoom, set to 1 in absolute mode.
    /// </summary>
    [Node("Effect: Immune to Doom", "Give Immunity to Doom.")]
    public class ModifyTargetImmuneToDoomEffect : BaseSkillModifierEffect
    {
        public override IGameCommand Clone()
        {
            return new ModifyTargetImmuneToDoomEffect()
                   {
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            this.ApplySkillModifier(EStatType.ImmuneToDoom, 1, EquipmentStatType.absolute);
        }
    }


    /// <summary>
    /// Flag node for EStatType.ImmuneToFreeze, set to 1 in absolute mode.
    /// </summary>
    [Node("Effect: Give Target Immune To Freeze", "Give Target Immune To Freeze.")]
    public class ModifyTargetImmuneToFreezeEffect : BaseSkillModifierEffect
    {
        public override IGameCommand Clone()
        {
            return new ModifyTargetImmuneToFreezeEffect()
                   {
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            this.ApplySkillModifier(EStatType.ImmuneToFreeze, 1, EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Flag node for ImmuneToMagicalDamage. It is a separate stat from ImmuneToAllDamage and
    /// ImmuneToPhysicalDamage, so each immunity has to be granted by its own node.
    /// </summary>
    [Node("Effect: Immune to Magical Damage", "Give Immunity to Magical Damage.")]
    public class ModifyTargetImmuneToMagicalDamageEffect : BaseSkillModifierEffect
    {
        public override IGameCommand Clone()
        {
            return new ModifyTargetImmuneToMagicalDamageEffect()
                   {
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            this.ApplySkillModifier(EStatType.ImmuneToMagicalDamage, 1, EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Flag node for ImmuneToPhysicalDamage, set to 1 in absolute mode.
    /// </summary>
    [Node("Effect: Immune to Physical Damage", "Give Immunity to Physical Damage.")]
    public class ModifyTargetImmuneToPhysicalDamageEffect : BaseSkillModifierEffect
    {
        public override IGameCommand Clone()
        {
            return new ModifyTargetImmuneToPhysicalDamageEffect()
                   {
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            this.ApplySkillModifier(EStatType.ImmuneToPhysicalDamage, 1, EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Writes EStatType.ImmuneToPiercing, whose name has no Damage suffix, unlike the class name.
    /// </summary>
    [Node("Effect: Immune to Piercing Damage", "Give Immunity to Piercing Damage.")]
    public class ModifyTargetImmuneToPiercingDamageEffect : BaseSkillModifierEffect
    {
        public override IGameCommand Clone()
        {
            return new ModifyTargetImmuneToPiercingDamageEffect()
                   {
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            this.ApplySkillModifier(EStatType.ImmuneToPiercing, 1, EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Applies ImmuneToSilence with 1. ModifyTargetSilenceEffect further down checks for this stat
    /// in its CanApply.
    /// </summary>
    [Node("Effect: Give Target Immune To Silence", "Give Target Immune To Silence.")]
    public class ModifyTargetImmuneToSilenceEffect : BaseSkillModifierEffect
    {
        public override IGameCommand Clone()
        {
            return new ModifyTargetImmuneToSilenceEffect()
                   {
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            this.ApplySkillModifier(EStatType.ImmuneToSilence, 1, EquipmentStatType.absolute);
        }
    }
    /// <summary>
    /// Flag node for ImmuneToStun. No stun-granting node in this file checks this stat the way the
    /// silence node checks ImmuneToSilence.
    /// </summary>
    [Node("Effect: Give Target Immune To Stun", "Give Target Immune To Stun.")]
    public class ModifyTargetImmuneToStunEffect : BaseSkillModifierEffect
    {
        public override IGameCommand Clone()
        {
            return new ModifyTargetImmuneToStunEffect()
                   {
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            this.ApplySkillModifier(EStatType.ImmuneToStun, 1, EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Percentage mode, like Defense: the value under buff_modifyTargetInitiative_value is passed
    /// as EquipmentStatType.percentage on Initiative.
    /// </summary>
    [Node("Effect: Modify Target Initiative", "Increase / decrease target Initiative value.")]
    public class ModifyTargetInitiativeEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_modifyTargetInitiative_value";

        public override IGameCommand Clone()
        {
            return new ModifyTargetInitiativeEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.Initiative, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.percentage);
        }
    }

    /// <summary>
    /// Writes EStatType.InteractiveSkillTotalDamage. That stat is separate from the TotalDamage
    /// stat used by ModifyTargetTotalDamageEffect further down, and the default key is
    /// buff_modifySkillDamage_value.
    /// </summary>
    [Node("Effect: Modify Target Skill Damage", "Modify Interactable Skill Damage multiplier of target.")]
    public class ModifyTargetInteractableSkillTotalDamageEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_modifySkillDamage_value";

        public override IGameCommand Clone()
        {
            return new ModifyTargetInteractableSkillTotalDamageEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            // The balancing lookup is done inline as the second argument; it is the same
            // absolute-mode call as in the other tunable nodes.
            this.ApplySkillModifier(EStatType.InteractiveSkillTotalDamage,
                                    skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Absolute LifeSteal amount. The default key buff_LifeSteal_value is passed to
    /// GetBalancingValue exactly as written, so balancing data must use that spelling.
    /// </summary>
    [Node("Effect: Modify Target Lifestea", "Modify Target Lifestea of target.")]
    public class ModifyTargetLifestealEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_LifeSteal_value";

        public override IGameCommand Clone()
        {
            return new ModifyTargetLifestealEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.LifeSteal, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }
    }
    
    /// <summary>
    /// Absolute MagicalDamage amount from buff_modifyTargetMagicalDamage_value. PhysicalDamage is
    /// handled by its own node below.
    /// </summary>
    [Node("Effect: Modify Magic Damage", "Modify Target Magical Damage.")]
    public class ModifyTargetMagicalDamageEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_modifyTargetMagicalDamage_value";

        public override IGameCommand Clone()
        {
            return new ModifyTargetMagicalDamageEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.MagicalDamage, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Third percentage-mode node: MaxHealth gets the value under buff_maxHealthMultiplier_value,
    /// tagged EquipmentStatType.percentage.
    /// </summary>
    [Node("Effect: Modify Target MaxHP", "ModifyMaxHP.")]
    public class ModifyTargetMaxHealth : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_maxHealthMultiplier_value";

        /// <summary>
        /// Lists the fields in a different order from its siblings but copies the same three.
        /// Initializer order only affects assignment order, not the result.
        /// </summary>
        public override IGameCommand Clone()
        {
            return new ModifyTargetMaxHealth()
                   {
                       target = this.target,
                       skillIDProvider = this.skillIDProvider,
                       balancingKey = this.balancingKey
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.MaxHealth, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.percentage);
        }
    }

    /// <summary>
    /// Tunable PenetrationChance stat. Compare PenetrationEffect near the end, which sets the
    /// separate Penetration stat to a fixed 1.
    /// </summary>
    [Node("Effect: Modify Target Penetration Chance", "Modify penetration chance of target.")]
    public class ModifyTargetPenetrationChanceEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_penetrationChance_value";

        public override IGameCommand Clone()
        {
            return new ModifyTargetPenetrationChanceEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.PenetrationChance, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Absolute PhysicalDamage amount from buff_modifyTargetPhysicalDamage_value.
    /// </summary>
    [Node("Effect: Modify Physical Damage", "Modify the physical damage of the target.")]
    public class ModifyTargetPhysicalDamageEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_modifyTargetPhysicalDamage_value";

        public override IGameCommand Clone()
        {
            return new ModifyTargetPhysicalDamageEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.PhysicalDamage, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Absolute ReflectDamage amount from buff_modifyReflectDamage_value.
    /// </summary>
    [Node("Effect: Modify Reflect Damage", "Modify reflect damage of target.")]
    public class ModifyTargetReflectDmgEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_modifyReflectDamage_value";

        public override IGameCommand Clone()
        {
            return new ModifyTargetReflectDmgEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.ReflectDamage, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Absolute RetaliationChance amount from buff_modifyTargetRetalChance_value.
    /// </summary>
    [Node("Effect: Modify Target Retaliation Chance", "Modify retaliation chance of target.")]
    public class ModifyTargetRetaliationChanceEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_modifyTargetRetalChance_value";

        public override IGameCommand Clone()
        {
            return new ModifyTargetRetaliationChanceEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.RetaliationChance,
                                    skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Sets the SilenceChance stat from buff_applySilenceOnAttackChance_value. It is a distinct
    /// stat from the Silence flag set by the next class and is not gated by ImmuneToSilence here.
    /// </summary>
    [Node("Effect: Modify Target Silence Chance", "Modify silence chance of target.")]
    public class ModifyTargetSilenceChanceEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_applySilenceOnAttackChance_value";

        public override IGameCommand Clone()
        {
            return new ModifyTargetSilenceChanceEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.SilenceChance, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }
    }
    /// <summary>
    /// Puts Silence on the target as a fixed 1 in absolute mode. It is the only node in this file
    /// that also overrides CanApply.
    /// </summary>
    [Node("Effect: Give Target Silence", "Give Target Silence.")]
    public class ModifyTargetSilenceEffect : BaseSkillModifierEffect
    {
        public override IGameCommand Clone()
        {
            return new ModifyTargetSilenceEffect()
                   {
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            this.ApplySkillModifier(EStatType.Silence, 1, EquipmentStatType.absolute);
        }

        /// <summary>
        /// Returns false when the actor already has ImmuneToSilence as a status effect, refusing
        /// silence for immune actors. It does not call base.CanApply, so this check replaces
        /// whatever the base would decide. Every other node in this file keeps the inherited
        /// CanApply.
        /// </summary>
        public override bool CanApply(ActorController actor)
        {
            return !actor.CombatStats.HasStatusEffect(EStatType.ImmuneToSilence);
        }
    }

    /// <summary>
    /// Absolute StunChance amount from buff_applyStunOnAttackChance_value. It is a chance stat, not
    /// a stun itself.
    /// </summary>
    [Node("Effect: Modify Target Stun Chance", "Modify stun chance of target.")]
    public class ModifyTargetStunChanceEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_applyStunOnAttackChance_value";

        public override IGameCommand Clone()
        {
            return new ModifyTargetStunChanceEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.StunChance, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }
    }


    /// <summary>
    /// Named Add rather than Modify, but it follows the same flag pattern: Taunt set to 1 in
    /// absolute mode.
    /// </summary>
    [Node("Effect: Give Target Taunt", "Give Target Taunt.")]
    public class AddTargetTauntEffect : BaseSkillModifierEffect
    {
        public override IGameCommand Clone()
        {
            return new AddTargetTauntEffect()
                   {
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            this.ApplySkillModifier(EStatType.Taunt, 1, EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Absolute TotalDamage amount from buff_modifyTotalDamage_value, distinct from the
    /// interactive-skill total damage node above.
    /// </summary>
    [Node("Effect: Modify Target Total Damage", "Modify Total Damage multiplier of target.")]
    public class ModifyTargetTotalDamageEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_modifyTotalDamage_value";

        public override IGameCommand Clone()
        {
            return new ModifyTargetTotalDamageEffect()
                   {
                       balancingKey = this.balancingKey,
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }

        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();

            this.ApplySkillModifier(EStatType.TotalDamage, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }
    }

    /// <summary>
    /// Declares Apply before Clone, unlike most classes above. The behaviour is the same flag
    /// pattern, with NotTargetable set to 1.
    /// </summary>
    [Node("Effect: NotTargetable", "Add not targetable to target.")]
    public class NotTargetableEffect : BaseSkillModifierEffect
    {
        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            this.ApplySkillModifier(EStatType.NotTargetable, 1, EquipmentStatType.absolute);
        }

        public override IGameCommand Clone()
        {
            return new NotTargetableEffect()
                   {
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }
    }

    /// <summary>
    /// Sets the Penetration stat to a fixed 1. PenetrationChance is tuned separately by
    /// ModifyTargetPenetrationChanceEffect.
    /// </summary>
    [Node("Effect: Penetration", "Add penetration to target.")]
    public class PenetrationEffect : BaseSkillModifierEffect
    {
        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            this.ApplySkillModifier(EStatType.Penetration, 1, EquipmentStatType.absolute);
        }

        public override IGameCommand Clone()
        {
            return new PenetrationEffect()
                   {
                       target = this.target,
                       skillIDProvider = this.skillIDProvider
                   };
        }
    }

    /// <summary>
    /// Tunable, absolute PiercingPercentage amount. The value under buff_piercingPercentage_value
    /// is handed to ApplySkillModifier unchanged.
    /// </summary>
    [Node("Effect: Piercing Damage Percentage", "Transforms part of damage in Piercing damage.")]
    public class PiercingPercentageEffect : BaseSkillModifierEffect
    {
        public string balancingKey = "buff_piercingPercentage_value";
        public override void Apply(ActorController actor)
        {
            base.Apply(actor);
            var skillDescription = this.data.Get<SkillDescription>();
            this.ApplySkillModifier(EStatType.PiercingPercentage, skillDescription.GetBalancingValue(this.balancingKey), EquipmentStatType.absolute);
        }

        /// <summary>
        /// Copies target, balancingKey and skillIDProvider. These are the same three fields as the
        /// other tunable nodes, written in a different order.
        /// </summary>
        public override IGameCommand Clone()
        {
            return new PiercingPercentageEffect()
                   {
                       target = target, balancingKey = this.balancingKey, skillIDProvider = this.skillIDProvider 

                   };
        }
    }
}
