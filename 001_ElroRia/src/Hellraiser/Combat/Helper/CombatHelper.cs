/*
 * Turns server combat data into combat value objects and gathers equipment stat modifiers for
 * skills. Convert walks each server wave and builds a WaveVO with its formation type and XP
 * reward. It places up to five enemies into fixed formation slots through FillEnemy, which starts
 * from a balancing blueprint and appends parsed equipment slots. CollectEquipmentModifiers walks
 * an item list and, for each item, adds modifiers from its base abilities and then from its
 * unlocked extra abilities into a list the caller supplies. Both collectors look up each ability
 * stat in balancing, map it through ConvertToStatType, and drop any stat that has no balancing
 * entry or maps to Invalid.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Helpers.DataStructures;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.CombatCommon;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Combat.Helper
{
    public static class CombatHelper
    {
        /// <summary>
        /// Builds one WaveVO per entry in combatData.waves, in the same order, so wave i in the
        /// result matches server wave i. An empty waves list gives a CombatVO with an empty WavesVO
        /// list.
        /// </summary>
        public static CombatVO Convert(CombatData combatData, ActorsBalancingModel balModel, EquipmentBalancingModel EquipmentBalancingModel)
        {
            CombatVO combatVO = new CombatVO { WavesVO = new List<WaveVO>() };

            for (int i = 0; i < combatData.waves.Count; i++)
            {
                EnemyFormation waveServerData = combatData.waves[i];

                // The formation type is mapped from its protocol value before any enemies are
                // placed.
                WaveVO waveVO = new WaveVO(ProtoDataMapper.FormationTypeFromProto(waveServerData.formationType));
                waveVO.WaveRewardXp = waveServerData.actorXp;

                // Each enemyN field goes to slot N-1 whether or not earlier fields are set. If
                // only enemy1 and enemy3 are present, slots 0 and 2 are filled and slot 1 stays
                // empty, so positions are kept rather than packed.
                if (waveServerData.enemy1 != null)
                {
                    waveVO.Formation.AddHero(0, FillEnemy(waveServerData.enemy1, balModel, EquipmentBalancingModel));
                }

                if (waveServerData.enemy2 != null)
                {
                    waveVO.Formation.AddHero(1, FillEnemy(waveServerData.enemy2, balModel, EquipmentBalancingModel));
                }

                if (waveServerData.enemy3 != null)
                {
                    waveVO.Formation.AddHero(2, FillEnemy(waveServerData.enemy3, balModel, EquipmentBalancingModel));
                }

                if (waveServerData.enemy4 != null)
                {
                    waveVO.Formation.AddHero(3, FillEnemy(waveServerData.enemy4, balModel, EquipmentBalancingModel));
                }

                if (waveServerData.enemy5 != null)
                {
                    waveVO.Formation.AddHero(4, FillEnemy(waveServerData.enemy5, balModel, EquipmentBalancingModel));
                }

                combatVO.WavesVO.Add(waveVO);
            }

            return combatVO;
        }

        /// <summary>
        /// Starts from the blueprint that balancing returns for this server enemy and adds its
        /// equipment on top. The returned model is what the wave formation stores for that slot.
        /// </summary>
        private static ActorDataModel FillEnemy(CombatEnemy pCombatEnemyServerData, ActorsBalancingModel pBalModel, EquipmentBalancingModel EquipmentBalancingModel)
        {
            ActorDataModel enemyDataModel = pBalModel.GetBlueprint(pCombatEnemyServerData);

            // Equipment is parsed only for a non-null, non-empty list. A null parse result is
            // ignored, so the blueprint keeps whatever slots it already had.
            if (pCombatEnemyServerData.equipmentItems != null && pCombatEnemyServerData.equipmentItems.Count > 0)
            {
                List<EquipmentSlotVO> equipmentSlotVOs = EquipmentBalancingModel.ParseEquipmentItems(pCombatEnemyServerData.equipmentItems);

                if (equipmentSlotVOs != null)
                { 
                    // AddRange appends to the existing EquipmentSlots instead of replacing them.
                    enemyDataModel.EquipmentSlots.AddRange(equipmentSlotVOs);
                }
            }

            return enemyDataModel;
        }

        /// <summary>
        /// Appends to pModifiers and never clears it, so a caller can gather modifiers from several
        /// item lists into one list. For each item, primary modifiers are added before secondary
        /// ones.
        /// </summary>
        public static void CollectEquipmentModifiers(EAttackType attackType, List<EquipmentItemVO> equipmentItems, ref List<SkillModifier> pModifiers)
        {
            // The equipment balancing model is fetched from Things here, while Convert takes it as
            // a parameter.
            EquipmentBalancingModel model = Things.Get<EquipmentBalancingModel>();

            for (int i = 0; i < equipmentItems.Count; i++)
            {
                EquipmentItemVO equipmentItem = equipmentItems[i];

                // Empty entries are skipped, so a list with unfilled item places can be passed as
                // it is.
                if (equipmentItem == null)
                {
                    continue;
                }

                CollectPrimaryRelicStatModifiers(equipmentItem, attackType, model, ref pModifiers);
                CollectSecondaryRelicStatsModifiers(equipmentItem, attackType, model, ref pModifiers);
            }
        }

        /// <summary>
        /// Turns each base ability on the item into one modifier, valued from the item's stars and
        /// item level.
        /// </summary>
        private static void CollectPrimaryRelicStatModifiers(EquipmentItemVO pEquipmentItem,
                                                              EAttackType pAttackType,
                                                              EquipmentBalancingModel EquipmentBalancingModel,
                                                              ref List<SkillModifier> pModifiers)
        {
            List<BalancingEquipmentBaseAbility> statModifiers = pEquipmentItem.GetBaseEquipmentAbilityStats;

            for (int i = 0; i < statModifiers.Count; i++)
            {
                BalancingEquipmentAbilityStat relicAbilityStat = EquipmentBalancingModel.GetAbilityStat(statModifiers[i].abilitiyId);

                // A base ability with no balancing stat is logged and skipped, and the loop goes
                // on with the rest.
                if (relicAbilityStat == null)
                {
                    LoggerUtil.LogError(LoggerTags.COMBAT, "Could not find Relic Ability in balancing :: abilitiyId = " + statModifiers[i].abilitiyId);
                    continue;
                }

                EStatType modifierType = ConvertToStatType(relicAbilityStat.stat, pAttackType);

                // Stats with no combat counterpart are dropped silently, without logging.
                if (modifierType == EStatType.Invalid)
                {
                    continue;
                }

                // The owner text joins item id, collector id and stat id under a Primary prefix.
                // For example, item id 7, collector id 3 and stat id 12 give
                // "Equipment_Primary_7_3_12". Secondary modifiers use a different prefix and ids.
                string modifierOwner = "Equipment_Primary_" + pEquipmentItem.GetItem.id + "_" + pEquipmentItem.CollectorsId + "_" + relicAbilityStat.id;
                // Passes -1 as the ability level. The secondary path passes the ability's current
                // level instead.
                float modifierValue = EquipmentBalancingModel.GetStatValue(relicAbilityStat.id, -1, pEquipmentItem.Stars, pEquipmentItem.GetItemLevel);

                pModifiers.Add(new SkillModifier(modifierType, modifierOwner, modifierValue, relicAbilityStat.valueType));
            }
        }

        /// <summary>
        /// Turns each unlocked extra ability on the item into one modifier; locked abilities add
        /// nothing.
        /// </summary>
        private static void CollectSecondaryRelicStatsModifiers(EquipmentItemVO pEquipmentItem,
                                                                 EAttackType pAttackType,
                                                                 EquipmentBalancingModel EquipmentBalancingModel,
                                                                 ref List<SkillModifier> pModifiers)
        {
            List<EquipmentAbility> statModifiers = pEquipmentItem.GetItem.abilities;

            for (int i = 0; i < statModifiers.Count; i++)
            {
                EquipmentAbility relicAbility = statModifiers[i];

                if (!relicAbility.isUnlocked)
                {
                    continue;
                }

                // Looked up by definitionId, the same id that feeds the owner string and the value
                // lookup below.
                BalancingEquipmentAbilityStat relicAbilityStat = EquipmentBalancingModel.GetAbilityStat(relicAbility.definitionId);

                if (relicAbilityStat == null)
                {
                    LoggerUtil.LogError(LoggerTags.COMBAT, "Could not find Relic Ability in balancing :: abilitiyId = " + relicAbility.definitionId);
                    continue;
                }

                EStatType modifierType = ConvertToStatType(relicAbilityStat.stat, pAttackType);

                if (modifierType == EStatType.Invalid)
                {
                    continue;
                }

                // For example, ability id 40 with definition 12 gives "Equipment_Secondary_40_12".
                string modifierOwner = "Equipment_Secondary_" + relicAbility.id + "_" + relicAbility.definitionId;
                // The value depends on the ability's current level as well as the item's stars and
                // item level.
                float modifierValue = EquipmentBalancingModel.GetStatValue(relicAbility.definitionId, relicAbility.currentlevel, pEquipmentItem.Stars, pEquipmentItem.GetItemLevel);

                pModifiers.Add(new SkillModifier(modifierType, modifierOwner, modifierValue, relicAbilityStat.valueType));
            }
        }

        /// <summary>
        /// Maps a balancing stat to its combat stat, and Attack is the only case that depends on
        /// the attack type. Any stat not listed returns Invalid, which both collectors treat as a
        /// skip.
        /// </summary>
        public static EStatType ConvertToStatType(StatType stat, EAttackType attackType)
        {
            switch (stat)
            {
                case StatType.Attack:
                    {
                        // Any attack type other than Physical yields MagicalAttack.
                        if (attackType == EAttackType.Physical)
                        {
                            return EStatType.PhysicalAttack;
                        }
                        else
                        {
                            return EStatType.MagicalAttack;
                        }
                    }
                case StatType.Defense:
                    return EStatType.Defense;
                case StatType.PreyChance:
                    return EStatType.PreyChance;
                case StatType.CriticalChance:
                    return EStatType.CriticalChance;
                case StatType.RetaliationChance:
                    return EStatType.RetaliationChance;
                case StatType.LifeSteal:
                    return EStatType.LifeSteal;
                case StatType.CriticalDamage:
                    return EStatType.CriticalDamage;
                case StatType.Initiative:
                    return EStatType.Initiative;
                case StatType.MaxHealth:
                    return EStatType.MaxHealth;
                case StatType.BlockChance:
                    return EStatType.BlockChance;
                case StatType.PhysicalDamageTaken:
                    return EStatType.PhysicalDamageTaken;
                case StatType.MagicalDamageTaken:
                    return EStatType.MagicalDamageTaken;
                case StatType.ImmuneToDebuffChance:
                    return EStatType.ImmuneToDebuffChance;
                case StatType.ReflectDamage:
                    return EStatType.ReflectDamage;

                // Both AoE stats feed the same combat stat, so an item carrying both adds two
                // modifiers of type AoEDamageTaken.
                case StatType.AoEArmor:
                case StatType.AoEDamageTaken:
                    return EStatType.AoEDamageTaken;

                case StatType.HealthRecovery:
                    return EStatType.HealthRecovery;
                case StatType.PurifyDebuffsOnAutoChance:
                    return EStatType.PurifyDebuffsOnAutoChance;
                // GainImmuneToDamageChance maps to the same combat stat as GainImmuneToAllDamage
                // further down.
                case StatType.GainImmuneToDamageChance:
                    return EStatType.GainImmuneToAllDamage;
                case StatType.TotalDamageTaken:
                    return EStatType.TotalDamageTaken;
                case StatType.TotalDamage:
                    return EStatType.TotalDamage;
                case StatType.GainTauntChance:
                    return EStatType.GainTauntChance;
                case StatType.CooldownReduction:
                    return EStatType.CooldownReduction;
                case StatType.ReviveChance:
                    return EStatType.ReviveChance;
                case StatType.CounterAttackDamage:
                    return EStatType.CounterAttackDamage;
                case StatType.BlockAmountPercent:
                    return EStatType.BlockAmount;
                // Both prey damage variants become PreyDamage.
                case StatType.PreyDamagePercent:
                case StatType.PreyDamage:
                    return EStatType.PreyDamage;
                case StatType.SkillResetChance:
                    return EStatType.SkillResetChance;
                case StatType.InteractiveSkillTotalDamage:
                    return EStatType.InteractiveSkillTotalDamage;
                case StatType.ApplyDoTChance:
                    return EStatType.ApplyDoTChance;
                case StatType.ApplyBlindChance:
                    return EStatType.BlindChance;
                case StatType.ApplyFreezeChance:
                    return EStatType.FreezeChance;
                case StatType.ApplyStunChance:
                    return EStatType.StunChance;
                case StatType.PurgeTargetsBuffsChance:
                    return EStatType.PurgeTargetsBuffsChance;
                case StatType.ApplyFatalWoundChance:
                    return EStatType.ApplyFatalWoundChance;
                case StatType.PenetrationChance:
                    return EStatType.PenetrationChance;
                case StatType.PhysicalDamage:
                    return EStatType.PhysicalDamage;
                case StatType.MagicalDamage:
                    return EStatType.MagicalDamage;
                case StatType.SilenceChance:
                    return EStatType.SilenceChance;
                case StatType.GainImmuneToAllDamage:
                    return EStatType.GainImmuneToAllDamage;
                case StatType.AlwaysCritHealthBelow:
                    return EStatType.AlwaysCritHealthBelow;
                // Unlisted stats fall through to Invalid instead of throwing, so collection keeps
                // going past them.
                default:
                    {
                        return EStatType.Invalid;
                    }
            }
        }
    }
}
