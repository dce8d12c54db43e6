/*
 * Builds lookup tables from equipment balancing data and answers equipment queries from them:
 * upgrade costs, ability stat values, unlock chances, rank-up previews, name prefixes and
 * slot-lock costs. ProcessNewData clears every table and refills it from this.data, so the getters
 * only reflect data after it has run. Many getters index dictionaries directly and throw
 * KeyNotFoundException on an unknown key. GetEquipmentSlotType, GetAbilityStat and
 * GetPossibleAbilitesBySlotType check the key first and return a fallback instead. GetStatValue is
 * the shared formula that the rank-up preview calls for both the current and the raised ability
 * level.
 */
namespace ElroRia.Hellraiser.BalancingData.Models
{
    using System;
    using System.Collections.Generic;
    using Account.VOs;
    using global::Core.Localization;
    using Equipment;
    using Helpers.DataStructures;
    using Models.Generated;
    using Net.Generated;
    using SimpleLogger;
    using Balancing.Enums;
    using Actors.Common.Constants;
    using Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment;
    using System.Linq;
    using UnityEngine;

    public class EquipmentBalancingModel : ABalancingModel
    {
        #region Fields

        /// <summary>
        /// Keyed by equipment definition id; each entry wraps the matching balancing record.
        /// </summary>
        private Dictionary<int, EquipmentItemBalancingModel> equipmentItems = new Dictionary<int, EquipmentItemBalancingModel>();
        private Dictionary<EquipmentRarityType, BalancingEquipmentRarity> equipmentRarities = new Dictionary<EquipmentRarityType, BalancingEquipmentRarity>();

        private Dictionary<int, BalancingEquipmentAbilityStat> abilities = new Dictionary<int, BalancingEquipmentAbilityStat>();

        /// <summary>
        /// Maps a total of sacrificed stars to the chance of unlocking a new ability. Key 0 is
        /// seeded with chance 0, so a rank-up with nothing sacrificed still finds an entry.
        /// </summary>
        private Dictionary<int, int> starsSacrificedToUnlockChances = new Dictionary<int, int>();
        /// <summary>
        /// Keyed by sacrificed item stars minus target item stars, which can be negative; the value
        /// is the number of ability levels gained.
        /// </summary>
        private Dictionary<int, int> starDifferenceToLevelsGained = new Dictionary<int, int>();

        private Dictionary<int, Currency> starsToAbilityIdentifyCosts = new Dictionary<int, Currency>();
        /// <summary>
        /// Outer key is item stars, inner key is the slot count being locked; the value is the cost
        /// for that slot.
        /// </summary>
        private Dictionary<int, Dictionary<int, Currency>> starsToSlotCountToSlotLockCosts = new Dictionary<int, Dictionary<int, Currency>>();

        /// <summary>
        /// For each slot type, the distinct ability ids that appear in the ability chances of any
        /// equipment of that slot type.
        /// </summary>
        private Dictionary<EquipmentSlotType, List<int>> equipmentAbilitesBySlotType = new Dictionary<EquipmentSlotType, List<int>>();

        #endregion Fields

        #region Properties

        /// <summary>
        /// Applied once per locked sacrifice slot in GetChanceToUnlockNewAbility.
        /// </summary>
        public float EquipmentRankupHCAbilityMultiplier { get; private set; }

        #endregion Properties

        #region Methods

        protected override void ProcessNewData()
        {
            // Clearing first is required because every table is filled with Add, which throws
            // ArgumentException on a key that is already present when data is processed again.
            this.equipmentItems.Clear();
            this.starsSacrificedToUnlockChances.Clear();
            this.equipmentRarities.Clear();
            this.abilities.Clear();
            this.starDifferenceToLevelsGained.Clear();
            this.starsToAbilityIdentifyCosts.Clear();
            this.starsToSlotCountToSlotLockCosts.Clear();
            this.equipmentAbilitesBySlotType.Clear();

            EquipmentRankupHCAbilityMultiplier = this.data.General.Constants.EquipmentHCAbilityMultiplier.value;

            foreach (var balEquipment in this.data.Equipments)
            {
                // Duplicate equipment ids in the balancing data make Add throw.
                this.equipmentItems.Add(balEquipment.id, new EquipmentItemBalancingModel(balEquipment));
            }

            foreach (var balRarity in this.data.EquipmentRarities)
            {
                this.equipmentRarities.Add(balRarity.valueType, balRarity);
            }

            foreach (var balanceAbility in this.data.EquipmentAbilityStats)
            {
                this.abilities.Add(balanceAbility.id, balanceAbility);
            }

            // The seeded 0 entry means a balancing range that includes 0 would make Add throw.
            this.starsSacrificedToUnlockChances.Add(0,0);
            foreach (var unlockChance in this.data.EquipmentAbilityUnlockChances)
            {
                // Each inclusive range becomes one entry per star count. For example, minLevel 3,
                // maxLevel 5 and chance 20 give keys 3, 4 and 5, each mapped to 20. Overlapping
                // ranges throw on Add.
                for (int i = unlockChance.minLevel; i <= unlockChance.maxLevel; ++i)
                {
                    this.starsSacrificedToUnlockChances.Add(i, unlockChance.chance);
                }
            }

            foreach (var starDifferenceToLevelsGained in this.data.EquipmentAbilityStarDifferenceToRankIncrease)
            {
                this.starDifferenceToLevelsGained.Add(starDifferenceToLevelsGained.difference, starDifferenceToLevelsGained.amount);
            }

            foreach (var abilityCost in this.data.EquipmentAbilityIdentifyCosts)
            {
                this.starsToAbilityIdentifyCosts.Add(abilityCost.stars, new Currency(abilityCost.currencyId, abilityCost.amount));
            }

            foreach (var slotLockCost in this.data.EquipmentSlotLockCosts)
            {
                // Several rows may share a star value, and their inner tables merge. A slotCount
                // repeated under the same stars throws.
                if (!this.starsToSlotCountToSlotLockCosts.ContainsKey(slotLockCost.stars))
                {
                    this.starsToSlotCountToSlotLockCosts.Add(slotLockCost.stars, new Dictionary<int, Currency>());
                }
                for (int i = 0; i < slotLockCost.cost.Count; ++i)
                {
                    this.starsToSlotCountToSlotLockCosts[slotLockCost.stars].Add(slotLockCost.cost[i].slotCount, new Currency(slotLockCost.cost[i].currencyId, slotLockCost.cost[i].amount));
                }
            }

            // Runs last and reads the same Equipments list that filled equipmentItems.
            UpdateAbilitiesBySlotType(this.data.Equipments);
        }


        private void UpdateAbilitiesBySlotType(List<BalancingEquipment> equipments)
        {
            for (int i = 0; i < equipments.Count; i++)
            {
                var equipment = equipments[i];

                // Converting here makes the keys the same EquipmentSlotType values that
                // GetPossibleAbilitesBySlotType is queried with.
                var slotType = ProtoDataMapper.ConvertEquipSlotType(equipment.slotType);
                List<int> list = null;

                if (!this.equipmentAbilitesBySlotType.TryGetValue(slotType, out list))
                {
                    list = new List<int>();
                    this.equipmentAbilitesBySlotType.Add(slotType, list);
                }

                for (int j = 0; j < equipment.EquipmentAbilityChances.Count; j++)
                {
                    // The linear Contains check keeps each ability id once per slot type, even
                    // when several items share it.
                    if (!list.Contains(equipment.EquipmentAbilityChances[j].abilitiyId))
                    {
                        list.Add(equipment.EquipmentAbilityChances[j].abilitiyId);
                    }
                }
            }
        }

        #region Equipment

        public EquipmentItemBalancingModel GetBalancingEquipmentByDefinitionId(int definitionId)
        {
            return this.equipmentItems[definitionId];
        }

        public Currency GetBalancingUpgradeEquipmentCost(int definitionId, int level)
        {
            // Above the level cap the result is a zero amount of currency id 1, the same currency
            // the normal cost uses.
            if (level > ActorConst.MAX_RELIC_LEVEL)
            {
                return new Currency(1, 0);
            }

            EquipmentItemBalancingModel equipmentBalModel = this.equipmentItems[definitionId];

            EquipmentRarityType rarity = equipmentBalModel.rarityType;
            BalancingUpgradeEquipmentCost upgradeCostBalOrg = this.equipmentRarities[rarity].upgradeCost;

            // The cost is (1 + round(level/10)) * ceil(baseModifier * stars^inflation *
            // (level-1)^exponent), truncated to int. Example: level 11, 3 stars, baseModifier 10,
            // inflation 1, exponent 2 gives factor 2 and ceil(10*3*100) = 3000, so the cost is
            // 6000. Mathf.Round rounds halves to even, so level 5 gives factor 1 and level 15
            // gives factor 3. With a positive exponent, level 1 gives cost 0.
            int cost = (int)((1f + Mathf.Round(level / 10f)) * Mathf.Ceil(upgradeCostBalOrg.baseModifier * Mathf.Pow(equipmentBalModel.stars, upgradeCostBalOrg.inflationPerStarLevel) * Mathf.Pow(level - 1, upgradeCostBalOrg.costExponent)));

            Currency upgradeCosts = new Currency(1, cost);
            return upgradeCosts;
        }

        public EquipmentSlotType GetEquipmentSlotType(int definitionId)
        {
            if (this.equipmentItems.ContainsKey(definitionId))
            {
                // An unknown id yields none rather than throwing.
                return ProtoDataMapper.ConvertEquipSlotType(this.equipmentItems[definitionId].slotType);
            }

            return EquipmentSlotType.none;
        }

        /// <summary>
        /// Wraps each item in a virtual slot whose type comes from the item's balancing record. A
        /// null list returns null and an empty list returns an empty list. An unknown definitionId
        /// throws through the dictionary lookup.
        /// </summary>
        public List<EquipmentSlotVO> ParseEquipmentItems(List<EquipmentItem> items)
        {
            if (items == null)
            {
                return null;
            }

            var equipSlots = new List<EquipmentSlotVO>();

            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i];
                var balancingModel = this.GetBalancingEquipmentByDefinitionId(item.definitionId);

                // every item equipped at a character
                var equipmentItemVo = new EquipmentItemVO(item, balancingModel);

                // create fake/virtual slot network data
                var equipmentSlot = new EquipmentSlot();
                equipmentSlot.equipmentItemId = item.id;
                equipmentSlot.equipmentSlotType = ProtoDataMapper.ConvertEquipSlotType(balancingModel.slotType); ;

                equipSlots.Add(new EquipmentSlotVO(equipmentSlot, equipmentItemVo));
            }

            return equipSlots;
        }

        public BalancingEquipmentAbilityStat GetAbilityStat(int pDefinitionId)
        {
            if (this.abilities.ContainsKey(pDefinitionId))
            {
                return this.abilities[pDefinitionId];
            }
            // An unknown id is logged and yields null.
            LoggerUtil.LogError(LoggerTags.EQUIPMENT, "Can't find ability stat for id: " + pDefinitionId);
            return null;
        }

        /// <summary>
        /// First picks the balancing row whose stars equal pStarLevel; if no row matches, it logs
        /// and returns -1. Otherwise valueFormula selects one of three formulas, and any other
        /// formula type also returns -1.
        /// </summary>
        public float GetStatValue(int pAbilityID, int pAbilityLevel, int pStarLevel, int pItemLevel)
        {

            BalancingEquipmentAbilityStat abilityEquipvalue = this.GetAbilityStat(pAbilityID);
            BalancingEquipmentAbilityStatBalancing abilityEquipvalueBalancing = null;
            // If several rows share the same star value, the first one wins.
            for (int i = 0; i < abilityEquipvalue.balancing.Count; i++)
            {
                if (abilityEquipvalue.balancing[i].stars == pStarLevel)
                {
                    abilityEquipvalueBalancing = abilityEquipvalue.balancing[i];
                    break;
                }
            }
            if (abilityEquipvalueBalancing == null)
            {
                LoggerUtil.LogError(LoggerTags.EQUIPMENT, "Balancing for Equipment Ability " + pAbilityID + " star level " + pStarLevel + " is missing");
                return -1f;
            }



            // Formula: f(x) = a + x^((min(25,item_level) + modifier2) * (modifier3))
            if (abilityEquipvalue.valueFormula == EquipmentFormulaType.secondary)
            {
                // Computes (abilityLevel*mod1)^mod2 / abilityLevel + mod3. Example: level 2, mod1
                // 3, mod2 2, mod3 1 gives 36/2 + 1 = 19. Ability level 0 gives a 0/0 float
                // division, which is NaN for positive mod2.
                return Mathf.Pow(pAbilityLevel * abilityEquipvalueBalancing.formulamod1, abilityEquipvalueBalancing.formulamod2) / pAbilityLevel + abilityEquipvalueBalancing.formulamod3;
            }
            else if (abilityEquipvalue.valueFormula == EquipmentFormulaType.secondaryNegative)
            {
                // The same value as the secondary formula, negated.
                return -(Mathf.Pow(pAbilityLevel * abilityEquipvalueBalancing.formulamod1, abilityEquipvalueBalancing.formulamod2) / pAbilityLevel + abilityEquipvalueBalancing.formulamod3);
            }
            else if (abilityEquipvalue.valueFormula == EquipmentFormulaType.primary)
            {
                // The base is itemLevel*stars, and the exponent caps item level at 25; ability
                // level is not used. Example: item level 10, 1 star, mod1 5, mod2 0, mod3 0.1
                // gives 5 + 10^1 = 15.
                return abilityEquipvalueBalancing.formulamod1 + Mathf.Pow(pItemLevel * pStarLevel, (Mathf.Min(25, pItemLevel) + abilityEquipvalueBalancing.formulamod2) * abilityEquipvalueBalancing.formulamod3);
            }

            LoggerUtil.LogError(LoggerTags.EQUIPMENT, "Can't find stat value for id: " + pAbilityID + " and ability level: " + pAbilityLevel);
            return -1f;
        }

        /// <summary>
        /// Sorts the slots into locked, filled and empty. The stars of filled slots are summed and
        /// looked up in the unlock-chance table, and that chance is multiplied once per locked
        /// slot. y holds the chance; x is 0 on every path. A null or empty list gives a star total
        /// of 0 and therefore chance 0.
        /// </summary>
        public Vector2 GetChanceToUnlockNewAbility(EquipmentItemVO item, List<RankUpSlotWidget> slotWidgets)
        {
            Vector2 chances = new Vector2(0f, -1f);

            int lockedSlotCount = 0;
            int totalSacrificeStars = 0;
            int openSlotsCount = 0;

            if (slotWidgets != null && slotWidgets.Count > 0)
            {
                for (int i = 0; i < slotWidgets.Count; i++)
                {
                    if (slotWidgets[i].IsLocked)
                    {
                        lockedSlotCount++;
                    }
                    else if (!slotWidgets[i].IsSlotEmpty)
                    {
                        totalSacrificeStars += slotWidgets[i].EquipmentItem.Stars;
                    }
                    else
                    {
                        openSlotsCount++;
                    }
                }
            }

            // A star total that has no table entry throws. Example: sacrificing items with 2 and 3
            // stars looks up key 5. Two locked slots with multiplier 1.5 then scale that chance by
            // 2.25.
            float chanceUnlockNewAbility = this.starsSacrificedToUnlockChances[totalSacrificeStars];

            for (int i = 0; i < lockedSlotCount; i++)
            {
                chanceUnlockNewAbility *= EquipmentRankupHCAbilityMultiplier;
            }

            chances.y = chanceUnlockNewAbility;

            if (openSlotsCount > 0)
            {
                chances.x = 0f;
            }

            return chances;
        }

        /// <summary>
        /// For each unlocked ability, previews the stat gain from the weakest sacrifice (x) and the
        /// strongest sacrifice (y), capped at the ability's maxlevel. The result is keyed by
        /// ability definition id and holds only non-zero entries.
        /// </summary>
        public Dictionary<int, Vector2> GetPossibleUpgradeAmounts(EquipmentItemVO item, List<RankUpSlotWidget> slotWidgets)
        {
            var upgradeAmounts = new Dictionary<int, Vector2>();

            // int.MaxValue and 0 act as "no filled slot seen" markers, so a sacrifice with 0 stars
            // counts as no maximum.
            int minSacrificesStars = int.MaxValue;
            int maxSacrificesStars = 0;

            bool canAllSlotsBeFilled = true;

            if (slotWidgets != null && slotWidgets.Count > 0)
            {
                for (int i = 0; i < slotWidgets.Count; i++)
                {
                    if (slotWidgets[i].IsLocked)
                    {
                        // Locked slots neither contribute stars nor count as empty.
                        continue;
                    }

                    if (slotWidgets[i].EquipmentItem == null)
                    {
                        // An empty unlocked slot later forces every worst-case value to 0.
                        canAllSlotsBeFilled = false;
                    }
                    else
                    {
                        // set the min and max possible stars used for upgrade
                        var starsForSacrifice = slotWidgets[i].EquipmentItem.Stars;
                        if (starsForSacrifice < minSacrificesStars)
                        {
                            minSacrificesStars = starsForSacrifice;
                        }

                        if (starsForSacrifice > maxSacrificesStars)
                        {
                            maxSacrificesStars = starsForSacrifice;
                        }
                    }
                }
            }

            var abilities = item.GetItem.abilities;
            for (int i = 0; i < abilities.Count; i++)
            {
                var ability = abilities[i];

                // ignore locked abilities
                if (!ability.isUnlocked)
                {
                    continue;
                }

                // calculate current value of the stat
                var currentValue = this.GetStatValue(ability.definitionId, ability.currentlevel, item.Stars, item.GetItemLevel);

                // calculate max upgradable amount
                var upgradableAmount = new Vector2();

                // Levels left before maxlevel; at 0 or below, both values stay 0.
                int remainingStats = abilities[i].maxlevel - ability.currentlevel;


                if (remainingStats > 0)
                {
                    if (minSacrificesStars != int.MaxValue)
                    {
                        // The key is the sacrifice stars minus the item's stars, and a missing key
                        // throws. Example: a table value of 4 with 3 levels remaining is capped to
                        // 3.
                        int upgradeWorstCase = this.starDifferenceToLevelsGained[minSacrificesStars - item.Stars];

                        if (upgradeWorstCase > remainingStats)
                        {
                            upgradeWorstCase = remainingStats;
                        }

                        // The preview is the stat value at the raised level minus the current stat
                        // value.
                        upgradableAmount.x = this.GetStatValue(ability.definitionId, ability.currentlevel + upgradeWorstCase, item.Stars, item.GetItemLevel) - currentValue;
                    }

                    if (maxSacrificesStars != 0)
                    {
                        int upgradeBestCase = this.starDifferenceToLevelsGained[maxSacrificesStars - item.Stars];

                        if (upgradeBestCase > remainingStats)
                        {
                            upgradeBestCase = remainingStats;
                        }

                        upgradableAmount.y = this.GetStatValue(ability.definitionId, ability.currentlevel + upgradeBestCase, item.Stars, item.GetItemLevel) - currentValue;
                    }
                }

                // update target VO
                if (upgradeAmounts.ContainsKey(ability.definitionId))
                {
                    upgradableAmount.x += upgradeAmounts[ability.definitionId].x;
                    upgradableAmount.y += upgradeAmounts[ability.definitionId].y;
                }


                // Only the worst case is zeroed here; the best case stays.
                if (!canAllSlotsBeFilled)
                {
                    upgradableAmount.x = 0;
                }
                if (upgradableAmount.x != 0 || upgradableAmount.y != 0)
                {
                    upgradeAmounts[ability.definitionId] = upgradableAmount;
                }
            }

            return upgradeAmounts;
        }

        /// <summary>
        /// Sums maxlevel over all of the item's abilities and picks a localization key by
        /// threshold. Example: a sum of 100 gives "equipment_prefix_rare", 133 or more gives
        /// legendary, and an item with no abilities sums to 0 and gives normal.
        /// </summary>
        public string GetItemPrefix(EquipmentItemVO item)
        {
            int sumModifiers = 0;
            string ret = "equipment_prefix_";

            var abilitiesData = item.GetItem.abilities;

            for (int i = 0; i < abilitiesData.Count; ++i)
            {
                sumModifiers += abilitiesData[i].maxlevel;
            }

            if (sumModifiers >= 133)
            {
                ret += "legendary";
            }
            else if (sumModifiers >= 119)
            {
                ret += "epic";
            }
            else if (sumModifiers >= 99)
            {
                ret += "rare";
            }
            else if (sumModifiers >= 71)
            {
                ret += "unusual";
            }
            else
            {
                ret += "normal";
            }

            return Localize.Text(ret);
        }

        /// <summary>
        /// Both the star key and the slot-count key must exist, otherwise the lookup throws.
        /// </summary>
        public Currency GetSlotLockCost(int stars, int slots)
        {
            return this.starsToSlotCountToSlotLockCosts[stars][slots];
        }

        public Currency GetAbilityIdentifyCost(int stars)
        {
            return this.starsToAbilityIdentifyCosts[stars];
        }

        /// <summary>
        /// Adds the costs for slot counts 1 through n. Example: 3 locked slots cost cost(1) +
        /// cost(2) + cost(3). The currency id comes from the slot-count-1 entry, so that entry must
        /// exist even for 0 slots, which returns amount 0.
        /// </summary>
        public Currency GetTotalCostOfLockedSlots(int stars, int numberOfLockedslots)
        {
            long totalCost = 0;
            for (int i = 0; i < numberOfLockedslots; ++i)
            {
                totalCost += this.GetSlotLockCost(stars, (i + 1)).Amount;
            }

            return new Currency(this.GetSlotLockCost(stars, 1).Id, totalCost);
        }

        public List<int> GetPossibleAbilitesBySlotType(EquipmentSlotType slotType)
        {
            List<int> abilities = null;
            if (this.equipmentAbilitesBySlotType.TryGetValue(slotType, out abilities))
            {
                // Returns the stored list itself, so changes made by a caller alter the table.
                return abilities;
            }

            LoggerUtil.LogError(LoggerTags.EQUIPMENT, "Can't find ability list for slotType: " + slotType);
            return null;
        }

        #endregion Equipment

        #endregion Methods
    }
}
