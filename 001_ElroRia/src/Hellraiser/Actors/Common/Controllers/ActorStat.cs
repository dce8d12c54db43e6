/*
 * Computes one integer stat of an actor from a flat base value, upgrade points and relic
 * modifiers. UpdateData stores the ActorStatVO and builds a fresh StatFloat for the stat's
 * modifier type. Every mutator then calls Refresh, which recomputes baseValue, upgradeValue,
 * relicValue and totalValue from the stored data. Relic modifiers live only in the StatFloat, so a
 * later UpdateData discards them until ApplyRelicModifiers runs again.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.Actors.Common.Controllers
{
    public class ActorStatVO : AActorStatVO
    {
        public int BaseValue;
    }

    public class ActorStat : IActorStat
    {
        public ActorStat()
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

        private ActorStatVO data;
        private IStatFloat statModifiers;

        /// <summary>
        /// Must run before any other member, since data and statModifiers are null until then.
        /// pData has to be an ActorStatVO, or the cast throws InvalidCastException.
        /// </summary>
        public void UpdateData(AActorStatVO pData)
        {
            statModifiers = new StatFloat(ActorDataModel.Convert(pData.Type, pData.AttackType), 0, float.MinValue, float.MaxValue);
            data = (ActorStatVO) pData;
            Refresh();
        }

        public IActorStat Clone()
        {
            var clone = new ActorStat();
            clone.UpdateData(new ActorStatVO
            {
                Type = Type,
                AttackType = data.AttackType,
                BaseValue = data.BaseValue,
                UpgradePoints = data.UpgradePoints,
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
            // Clearing first makes each call replace the previous relic set instead of stacking on
            // it. Modifiers whose Type differs from this stat's StatFloat type are skipped.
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
            baseValue = data.BaseValue;
            upgradeValue = UnityEngine.Mathf.RoundToInt(CalculateUpgradeBonus(data.UpgradePoints));
            totalValue = UnityEngine.Mathf.RoundToInt(data.BaseValue + CalculateUpgradeBonus(data.UpgradePoints));
            // The rounded base-plus-upgrade sum becomes the StatFloat's base. totalValue is then
            // overwritten with the StatFloat's TotalValue, which includes the relic modifiers, and
            // relicValue holds its ModifiersValue.
            statModifiers.UpdateBaseValue(totalValue);

            relicValue = UnityEngine.Mathf.RoundToInt(statModifiers.ModifiersValue);
            totalValue = UnityEngine.Mathf.RoundToInt(statModifiers.TotalValue);
        }


        private float CalculateUpgradeBonus(int pLevel)
        {
            // Zero points give no bonus at all, so the constant 5 appears only once a point is
            // spent. One point yields 5 + 111 = 116; two points yield about 5 + 1.9265 * 111 ≈
            // 218.8, rounded to 219.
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
