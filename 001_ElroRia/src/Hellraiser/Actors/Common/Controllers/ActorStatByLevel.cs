/*
 * Computes one integer stat of an actor whose base value follows the actor's level, using
 * balancing values for levels 30 and 40, plus upgrade points and relic modifiers. UpdateData
 * stores an ActorStatByLevelVO and builds a new StatFloat. Each mutator, including
 * UpdateActorLevel, then calls Refresh to recompute baseValue, upgradeValue, relicValue and
 * totalValue. Relic modifiers are held only in the StatFloat, so they must be applied again after
 * every UpdateData.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.Common.Controllers
{
    public class ActorStatByLevelVO : AActorStatVO
    {
        public BalancingCombatBaseValue BaseValue;
    }
    
    public class ActorStatByLevel : IActorStat
    {
        public ActorStatByLevel()
        {
        }

        public int totalValue { get; private set; }
        public int baseValue { get; private set; }
        public int upgradeValue { get; private set; }
        public int relicValue { get; private set; }

        public EActorStatType Type
        {
            get { return data.Type; }
        }

        public int UpgradePoints
        {
            get { return data.UpgradePoints; }
        }

        private ActorStatByLevelVO data;
        private StatFloat statModifiers;

        /// <summary>
        /// Must run before any other member. pData must be an ActorStatByLevelVO, or the cast
        /// throws InvalidCastException.
        /// </summary>
        public void UpdateData(AActorStatVO pData)
        {
            statModifiers = new StatFloat(ActorDataModel.Convert(pData.Type, pData.AttackType), 0, float.MinValue, float.MaxValue);
            data = (ActorStatByLevelVO) pData;
            Refresh();
        }

        /// <summary>
        /// ActorLevel is copied along with the other fields because Refresh derives the base value
        /// from it.
        /// </summary>
        public IActorStat Clone()
        {
            var clone = new ActorStatByLevel();
            clone.UpdateData(new ActorStatByLevelVO
            {
                Type = Type,
                AttackType = data.AttackType,
                BaseValue = data.BaseValue,
                UpgradePoints = data.UpgradePoints,
                ActorLevel = data.ActorLevel
            });
            return clone;
        }

        public void AddUpgradePoint()
        {
            data.UpgradePoints++;
            Refresh();
        }

        public void SetUpgradePoint(int point)
        {
            data.UpgradePoints = point;
            Refresh();
        }

        public int RemoveAllUpgradePoints()
        {
            var pointsToRtn = data.UpgradePoints;
            data.UpgradePoints = 0;
            Refresh();
            return pointsToRtn;
        }

        public void UpdateActorLevel(int pLevel)
        {
            data.ActorLevel = pLevel;
            Refresh();
        }

        public void ApplyRelicModifiers(List<SkillModifier> pMods)
        {
            // Clearing first makes repeated calls replace the relic set rather than add to it.
            // Only modifiers whose Type equals this stat's StatFloat type are applied.
            statModifiers.RemoveAll();
            for (var i = 0; i < pMods.Count; i++)
            {
                var mod = pMods[i];
                if (mod.Type != statModifiers.type)
                {
                    continue;
                }

                statModifiers.Apply(mod, true);
            }

            Refresh();
        }

        private void Refresh()
        {
            baseValue = Mathf.RoundToInt(CalculateBaseValue(data.ActorLevel));
            upgradeValue = Mathf.RoundToInt(CalculateUpgradeBonus(data.UpgradePoints));
            totalValue = Mathf.RoundToInt(CalculateBaseValue(data.ActorLevel) + CalculateUpgradeBonus(data.UpgradePoints));
            // The rounded level-plus-upgrade total becomes the StatFloat's base. totalValue is
            // then replaced by the StatFloat's TotalValue after relic modifiers, and relicValue
            // takes its ModifiersValue.
            statModifiers.UpdateBaseValue(totalValue);

            relicValue = Mathf.RoundToInt(statModifiers.ModifiersValue);
            totalValue = Mathf.RoundToInt(statModifiers.TotalValue);
        }

        /// <summary>
        /// Linear in level and anchored at level 30, where it returns statAt30 exactly; the slope
        /// is (statAt40 - statAt30) / 60 per level. With statAt30 = 300 and statAt40 = 420 the
        /// slope is 2, so level 20 gives 300 - 10 * 2 = 280 and level 35 gives 310.
        /// </summary>
        private float CalculateBaseValue(int pLevel)
        {
            return data.BaseValue.statAt30 - (30f - pLevel) * ((data.BaseValue.statAt40 - data.BaseValue.statAt30) / 10f / 6f);
        }


        private float CalculateUpgradeBonus(int pLevel)
        {
            // No points means no bonus. From one point on, the constant 5 is added, so one point
            // gives 116.
            if (pLevel == 0)
            {
                return 0;
            }
            
            // formel: 5 + x^0.94602 * 111
            var rescale = 5.0f;
            var power = 0.94602f;
            var scale = 111f;
            return rescale + UnityEngine.Mathf.Pow(pLevel, power) * scale;
        }
    }
}
