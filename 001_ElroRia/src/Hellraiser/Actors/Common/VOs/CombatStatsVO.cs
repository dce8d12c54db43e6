/*
 * Holds one actor's combat numbers as a dictionary of stat objects keyed by EStatType, seeded once
 * in the constructor from the actor's data model plus fixed defaults. Numeric stats and on/off
 * status flags share that dictionary; a status counts as active whenever its total is above zero.
 * Skill and equipment modifiers flow in through ApplyModifier and RemoveModifier, which forward
 * them to the stat object. Those two methods then report through CombatStatsCallbacks, so
 * listeners see status flips and every applied or removed modifier. Current health is stored
 * separately and clamped against the MaxHealth total, so MaxHealth must exist before Health is
 * first written.
 */
using System.Collections.Generic;
using UnityEngine;
using ElroRia.Hellraiser.Actors.Common.Callbacks;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.Combat.Constants;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Actors.Common.VOs
{
    public class CombatStatsVO
    {
        public bool RollImmuneToDebuff
        {
            // Re-rolls on every read unless a permanent immunity is active, so two reads in the
            // same turn can disagree; read it once per check and keep the result.
            get
            {
                // check if buff/equipment is set
                bool hasDebuffImmunity = HasStatusEffect(EStatType.ImmuneToDebuffs);

                if(!hasDebuffImmunity)
                {
                    // if not, roll for debuff immunity
                    float chance = GetStat(EStatType.ImmuneToDebuffChance).TotalValue;
                    // The stat's total is handed to the dice helper as the percent chance; with
                    // the default of 0 and no modifiers, only the ImmuneToDebuffs status can make
                    // this true.
                    hasDebuffImmunity = CombatFormulas.RollPercentDice100(chance);
                }

                return hasDebuffImmunity;
            }
        }

        /// <summary>
        /// One entry per registered stat type, filled only by the constructor. ApplyModifier and
        /// RemoveModifier ignore types without an entry, so a stat type that should take modifiers
        /// must be added in the constructor.
        /// </summary>
        private Dictionary<EStatType, IStatFloat> stats = new Dictionary<EStatType, IStatFloat>();

        /// <summary>
        /// Kept apart from the stat dictionary because it changes every hit, while MaxHealth only
        /// changes through modifiers or level-up.
        /// </summary>
        private float _currentHealth;
        public float Health
        {
            get { return _currentHealth; }
            set
            {
                // Clamps between 0 and the current MaxHealth total; with MaxHealth 200, setting
                // 250 stores 200 and setting -10 stores 0.
                _currentHealth = Mathf.Clamp(value, 0, GetStat(EStatType.MaxHealth).TotalValue);
            }
        }
        public CombatStatsCallbacks Callbacks
        {
            get; private set;
        }
        /// <summary>
        /// Shared fallback returned by GetStat for unregistered types, so callers get a value
        /// instead of a null.
        /// </summary>
        private IStatFloat invalidStat = new StatFloat(EStatType.Invalid, 0, float.MinValue, float.MaxValue);
        /// <summary>
        /// The stat key that holds this actor's attack value, so UpdateOnLevelUp can refresh the
        /// right attack stat without re-checking the attack type.
        /// </summary>
        public EStatType AttackType
        {
            get; private set;
        }

        public CombatStatsVO(ActorDataModel pActorData)
        {
            Callbacks = new CombatStatsCallbacks();

            // Both attack stats are always registered; only the one matching the actor's attack
            // type gets the data model's attack value, and the other stays at 0. In the default
            // case neither gets a value and AttackType is not assigned.
            switch (pActorData.AttackType)
            {
                case EAttackType.Physical:
                    AttackType = EStatType.PhysicalAttack;
                    AddNewStat(EStatType.PhysicalAttack, new StatFloat(EStatType.PhysicalAttack, pActorData.GetTotalStatValue(EActorStatType.Attack), float.MinValue, float.MaxValue));
                    AddNewStat(EStatType.MagicalAttack, new StatFloat(EStatType.MagicalAttack, 0, float.MinValue, float.MaxValue));
                    break;
                case EAttackType.Magical:
                    AttackType = EStatType.MagicalAttack;
                    AddNewStat(EStatType.PhysicalAttack, new StatFloat(EStatType.PhysicalAttack, 0, float.MinValue, float.MaxValue));
                    AddNewStat(EStatType.MagicalAttack, new StatFloat(EStatType.MagicalAttack, pActorData.GetTotalStatValue(EActorStatType.Attack), float.MinValue, float.MaxValue));
                    break;
                default:
                    AddNewStat(EStatType.PhysicalAttack, new StatFloat(EStatType.PhysicalAttack, 0, float.MinValue, float.MaxValue));
                    AddNewStat(EStatType.MagicalAttack, new StatFloat(EStatType.MagicalAttack, 0, float.MinValue, float.MaxValue));
                    break;
            }
            AddNewStat(EStatType.Defense, new StatFloat(EStatType.Defense, pActorData.GetTotalStatValue(EActorStatType.Defense), float.MinValue, float.MaxValue));
            AddNewStat(EStatType.Initiative, new StatFloat(EStatType.Initiative, pActorData.GetTotalStatValue(EActorStatType.Initiative), float.MinValue, float.MaxValue));
            AddNewStat(EStatType.MaxHealth, new StatFloat(EStatType.MaxHealth, pActorData.GetTotalStatValue(EActorStatType.Health), float.MinValue, float.MaxValue));
            // Must follow the MaxHealth registration, because the Health setter clamps against
            // that stat; the actor starts at full health.
            Health = GetStat(EStatType.MaxHealth).TotalValue;
            // min total damage -99 = dmg boost - immune to dmg
            AddNewStat(EStatType.TotalDamageTaken, new StatFloat(EStatType.TotalDamageTaken, 0, -99, float.MaxValue));
            AddNewStat(EStatType.PhysicalDamageTaken, new StatFloat(EStatType.PhysicalDamageTaken, 0, -99, float.MaxValue));
            AddNewStat(EStatType.MagicalDamageTaken, new StatFloat(EStatType.MagicalDamageTaken, 0, -99, float.MaxValue));
            AddNewStat(EStatType.AoEDamageTaken, new StatFloat(EStatType.AoEDamageTaken, 0, -99, float.MaxValue));

            // Several stats below start from non-zero base values (this one, PreyDamage,
            // CriticalDamage, CriticalChance) rather than 0, so their totals are non-zero even
            // with no modifiers.
            AddNewStat(EStatType.BlockAmount, new StatFloat(EStatType.BlockAmount, 50, 0, 99));

            AddNewStat(EStatType.TotalDamage, new StatFloat(EStatType.TotalDamage, 0, -99, float.MaxValue));
            AddNewStat(EStatType.PhysicalDamage, new StatFloat(EStatType.PhysicalDamage, 0, -99, float.MaxValue));
            AddNewStat(EStatType.MagicalDamage, new StatFloat(EStatType.MagicalDamage, 0, -99, float.MaxValue));
            AddNewStat(EStatType.InteractiveSkillTotalDamage, new StatFloat(EStatType.InteractiveSkillTotalDamage, 0, -99, float.MaxValue));
            AddNewStat(EStatType.CounterAttackDamage, new StatFloat(EStatType.CounterAttackDamage, 0, -99, float.MaxValue));
            AddNewStat(EStatType.PreyDamage, new StatFloat(EStatType.PreyDamage, 130, 100, float.MaxValue));
            AddNewStat(EStatType.CriticalDamage, new StatFloat(EStatType.CriticalDamage, 150, 100, float.MaxValue));
            AddNewStat(EStatType.ReflectDamage, new StatFloat(EStatType.ReflectDamage, 0, 0, float.MaxValue));
            AddNewStat(EStatType.PiercingPercentage, new StatFloat(EStatType.PiercingPercentage, 0, 0, 100));

            AddNewStat(EStatType.HealthRecovery, new StatFloat(EStatType.HealthRecovery, 0, 0, float.MaxValue));
            AddNewStat(EStatType.LifeSteal, new StatFloat(EStatType.LifeSteal, 0, 0, float.MaxValue));
            AddNewStat(EStatType.HealingDone, new StatFloat(EStatType.HealingDone, 0, 0, float.MaxValue));
            AddNewStat(EStatType.HealingTaken, new StatFloat(EStatType.HealingTaken, 0, 0, float.MaxValue));

            AddNewStat(EStatType.HybridOverpowerChance, new StatFloat(EStatType.HybridOverpowerChance, 0, 0, 100));
            AddNewStat(EStatType.PreyChance, new StatFloat(EStatType.PreyChance, 0, 0, 100));
            AddNewStat(EStatType.CriticalChance, new StatFloat(EStatType.CriticalChance, 10, 0, 100));
            AddNewStat(EStatType.BlockChance, new StatFloat(EStatType.BlockChance, 0, 0, 100));
            AddNewStat(EStatType.RetaliationChance, new StatFloat(EStatType.RetaliationChance, 0, 0, 100));
            AddNewStat(EStatType.PenetrationChance, new StatFloat(EStatType.PenetrationChance, 0, 0, 100));
            AddNewStat(EStatType.ReviveChance, new StatFloat(EStatType.ReviveChance, 0, 0, 100));
            AddNewStat(EStatType.ImmuneToDebuffChance, new StatFloat(EStatType.ImmuneToDebuffChance, 0, 0, 100));
            AddNewStat(EStatType.GainImmuneToAllDamage, new StatFloat(EStatType.GainImmuneToAllDamage, 0, 0, 100));
            AddNewStat(EStatType.GainTauntChance, new StatFloat(EStatType.GainTauntChance, 0, 0, 100));
            AddNewStat(EStatType.PurifyDebuffsOnAutoChance, new StatFloat(EStatType.PurifyDebuffsOnAutoChance, 0, 0, 100));
            AddNewStat(EStatType.SkillResetChance, new StatFloat(EStatType.SkillResetChance, 0, 0, 100));
            AddNewStat(EStatType.StunChance, new StatFloat(EStatType.StunChance, 0, 0, 100));
            AddNewStat(EStatType.BlindChance, new StatFloat(EStatType.BlindChance, 0, 0, 100));
            AddNewStat(EStatType.SilenceChance, new StatFloat(EStatType.SilenceChance, 0, 0, 100));
            AddNewStat(EStatType.FreezeChance, new StatFloat(EStatType.FreezeChance, 0, 0, 100));
            AddNewStat(EStatType.ApplyDoTChance, new StatFloat(EStatType.ApplyDoTChance, 0, 0, 100));
            AddNewStat(EStatType.ApplyFatalWoundChance, new StatFloat(EStatType.ApplyFatalWoundChance, 0, 0, 100));
            AddNewStat(EStatType.PurgeTargetsBuffsChance, new StatFloat(EStatType.PurgeTargetsBuffsChance, 0, 0, 100));
            AddNewStat(EStatType.AllyRetaliateChance, new StatFloat(EStatType.AllyRetaliateChance, 0, 0, 100));

            AddNewStat(EStatType.CooldownReduction, new StatFloat(EStatType.CooldownReduction, 0, 0, float.MaxValue));

            AddNewStat(EStatType.AlwaysCritHealthBelow, new StatFloat(EStatType.AlwaysCritHealthBelow, 0, 0, 100));
            // StatusStat entries act as flags: 0 means off, and modifiers raise the total above 0
            // to turn them on.
            AddNewStat(EStatType.AlwaysCrit, new StatusStat(EStatType.AlwaysCrit, 0));
            AddNewStat(EStatType.AlwaysCritChanceAutoAttackOnly, new StatusStat(EStatType.AlwaysCritChanceAutoAttackOnly, 0));
            AddNewStat(EStatType.AlwaysBlock, new StatusStat(EStatType.AlwaysBlock, 0));
            AddNewStat(EStatType.Taunt, new StatusStat(EStatType.Taunt, 0));
            AddNewStat(EStatType.NotTargetable, new StatusStat(EStatType.NotTargetable, 0));
            AddNewStat(EStatType.Penetration, new StatusStat(EStatType.Penetration, 0));
            AddNewStat(EStatType.IgnoreDefense, new StatusStat(EStatType.IgnoreDefense, 0));
            AddNewStat(EStatType.IgnoreDefenseAutoAttackOnly, new StatusStat(EStatType.IgnoreDefenseAutoAttackOnly, 0));
            AddNewStat(EStatType.Revive, new StatusStat(EStatType.Revive, 0));
            AddNewStat(EStatType.Stunned, new StatusStat(EStatType.Stunned, 0));
            AddNewStat(EStatType.Undead, new StatusStat(EStatType.Undead, 0));
            AddNewStat(EStatType.Blind, new StatusStat(EStatType.Blind, 0));
            AddNewStat(EStatType.Silence, new StatusStat(EStatType.Silence, 0));
            AddNewStat(EStatType.Frozen, new StatusStat(EStatType.Frozen, 0));
            AddNewStat(EStatType.Doom, new StatusStat(EStatType.Doom, 0));
            AddNewStat(EStatType.Survivor, new StatusStat(EStatType.Survivor, 0));
            AddNewStat(EStatType.ImmuneToDebuffs, new StatusStat(EStatType.ImmuneToDebuffs, 0));
            AddNewStat(EStatType.ImmuneToDoom, new StatusStat(EStatType.ImmuneToDoom, 0));
            AddNewStat(EStatType.ImmuneToStun, new StatusStat(EStatType.ImmuneToStun, 0));
            AddNewStat(EStatType.ImmuneToSilence, new StatusStat(EStatType.ImmuneToSilence, 0));
            AddNewStat(EStatType.ImmuneToPhysicalDamage, new StatusStat(EStatType.ImmuneToPhysicalDamage, 0));
            AddNewStat(EStatType.ImmuneToMagicalDamage, new StatusStat(EStatType.ImmuneToMagicalDamage, 0));
            AddNewStat(EStatType.ImmuneToAllDamage, new StatusStat(EStatType.ImmuneToAllDamage, 0));
            AddNewStat(EStatType.ImmuneToPiercing, new StatusStat(EStatType.ImmuneToPiercing, 0));
            AddNewStat(EStatType.ImmuneToDoT, new StatusStat(EStatType.ImmuneToDoT, 0));
            AddNewStat(EStatType.ImmuneToFreeze, new StatusStat(EStatType.ImmuneToFreeze, 0));
            AddNewStat(EStatType.ImmuneToBlind, new StatusStat(EStatType.ImmuneToBlind, 0));
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so registering the same type twice fails at
        /// construction.
        /// </summary>
        private void AddNewStat(EStatType pType, IStatFloat pStat)
        {
            stats.Add(pType, pStat);
        }

        public float GetStatBaseValue(EStatType pType)
        {
            return GetStat(pType).BaseValue;
        }

        public float GetStatModifiersValue(EStatType pType)
        {
            return GetStat(pType).ModifiersValue;
        }

        public float GetStatTotalValue(EStatType pType)
        {
            return GetStat(pType).TotalValue;
        }

        /// <summary>
        /// An unregistered type logs an error and yields the shared placeholder, so the public
        /// getters never throw on a missing stat.
        /// </summary>
        private IStatFloat GetStat(EStatType pStatType)
        {
            IStatFloat stat;
            if(stats.TryGetValue(pStatType, out stat))
            {
                return stat;
            }

            LoggerUtil.LogError(LoggerTags.Actors, $"No stat for type: {pStatType}!");
            return invalidStat;
        }

        public bool HasStatusEffect(EStatType pStatType)
        {
            // We dont need a bool stat. We can use StatusStat with a value of zero or one
            IStatFloat s = GetStat(pStatType);
            // Any stat with a positive total passes this test, not just StatusStat entries; for
            // example, CriticalChance at its base of 10 returns true.
            return s.TotalValue > 0;
        }

        /// <summary>
        /// Rewrites only the base values of the four data-driven stats, leaving modifiers in place.
        /// Health is not touched, so a higher MaxHealth after level-up leaves current health where
        /// it was.
        /// </summary>
        public void UpdateOnLevelUp(ActorDataModel pData)
        {
            GetStat(AttackType).UpdateBaseValue(pData.GetTotalStatValue(EActorStatType.Attack));
            GetStat(EStatType.MaxHealth).UpdateBaseValue(pData.GetTotalStatValue(EActorStatType.Health));
            GetStat(EStatType.Defense).UpdateBaseValue(pData.GetTotalStatValue(EActorStatType.Defense));
            GetStat(EStatType.Initiative).UpdateBaseValue(pData.GetTotalStatValue(EActorStatType.Initiative));
        }

        /// <summary>
        /// Types not in the dictionary are skipped, but OnPostSkillModifierApplied still fires for
        /// every modifier passed in.
        /// </summary>
        public void ApplyModifier(SkillModifier pModifier, bool pIsEquipment)
        {
            EStatType type = pModifier.Type;
            if(stats.ContainsKey(type))
            {
                IStatFloat stat = GetStat(type);
                switch(type)
                {
                    case EStatType.MaxHealth:
                        // Current health moves by the change in the maximum. With max 100 and
                        // health 60, a modifier raising max to 120 gives a delta of 20, so health
                        // becomes 80. A modifier lowering max to 70 gives -30, so health becomes
                        // 30.
                        float oldMaxVal = GetStatTotalValue(EStatType.MaxHealth);
                        // The modifier is applied before Health is adjusted, so the setter clamps
                        // against the new maximum.
                        stat.Apply(pModifier, pIsEquipment);
                        float newMaxVal = GetStatTotalValue(EStatType.MaxHealth) - oldMaxVal;
                        Health += newMaxVal;
                        break;
                    default:
                        stat.Apply(pModifier, pIsEquipment);
                        // Only status flags report through OnStatUpdate, passing whether the flag
                        // is on after the change; numeric stats change silently apart from the
                        // post-apply dispatch.
                        if (stat is StatusStat)
                        {
                            // OnStatUpdate may have no listener, so it is null-checked before
                            // invoking.
                            if (Callbacks.OnStatUpdate != null)
                            {
                                bool active = stat.TotalValue > 0;
                                Callbacks.OnStatUpdate.Invoke(type, active);
                            }
                        }
                        break;
                    // other stats that need extra logic should be handled here
                }
            }
            Callbacks.OnPostSkillModifierApplied.Dispatch(pModifier);
        }

        /// <summary>
        /// Mirrors ApplyModifier: unknown types are skipped, but OnPostSkillModifierRemoved always
        /// fires.
        /// </summary>
        public void RemoveModifier(SkillModifier pModifier, bool pIsEquipment)
        {
            EStatType type = pModifier.Type;
            if(stats.ContainsKey(type))
            {
                IStatFloat stat = GetStat(type);
                switch(pModifier.Type)
                {
                    case EStatType.MaxHealth:
                        float oldMaxVal = GetStatTotalValue(EStatType.MaxHealth);
                        stat.Remove(pModifier, pIsEquipment);
                        float newMaxVal = GetStatTotalValue(EStatType.MaxHealth) - oldMaxVal;
                        // Only a rise in the maximum is passed on to health. When the removal
                        // lowers the maximum, Health is not reduced by the difference: with max
                        // 120 dropping to 100 and health at 80, health stays 80.
                        if (newMaxVal > 0)
                        {
                            Health += newMaxVal;
                        }
                        break;
                    default:
                        stat.Remove(pModifier, pIsEquipment);
                        // The status flag reports its state after the removal, which can still be
                        // active if other modifiers keep its total above 0.
                        if (stat is StatusStat)
                        {
                            if (Callbacks.OnStatUpdate != null)
                            {
                                bool active = stat.TotalValue > 0;
                                Callbacks.OnStatUpdate.Invoke(type, active);
                            }
                        }
                        break;
                    // other stats that need extra logic should be handled here
                }
            }
            Callbacks.OnPostSkillModifierRemoved.Dispatch(pModifier);
        }

        /// <summary>
        /// Clears every modifier on one stat; an unregistered type does nothing and dispatches
        /// nothing.
        /// </summary>
        public void RemoveAllMods(EStatType pType)
        {
            if (stats.ContainsKey(pType))
            {
                IStatFloat stat = GetStat(pType);
                var removedMods = stat.RemoveAll();

                // A status stat always reports inactive here, on the assumption that no modifiers
                // remain after RemoveAll.
                if(stat is StatusStat)
                {
                    if(Callbacks.OnStatUpdate != null)
                    {
                        Callbacks.OnStatUpdate.Invoke(pType, false);
                    }
                }

                // One removal event is dispatched per cleared modifier, in the order RemoveAll
                // returned them, so listeners see the same events as individual RemoveModifier
                // calls.
                for (int i = 0; i < removedMods.Count; i++)
                {
                    Callbacks.OnPostSkillModifierRemoved.Dispatch(removedMods[i]);
                }
            }
        }

        /// <summary>
        /// Unregistered types are answered by the placeholder stat after GetStat logs its error.
        /// </summary>
        public List<string> GetAllModStrings(EStatType pType)
        {
            return GetStat(pType).GetAllModStrings();
        }
    }
}
