/*
 * Wraps a single BalancingEquipment record and exposes its fields as read-only properties, reading
 * through to the record on every access. The list properties and methods hand out the record's own
 * lists, except where complex stats are rearranged by their index field or filtered by stat index
 * into a new list.
 */
namespace ElroRia.Hellraiser.BalancingData.Models
{
    using System.Collections.Generic;
    using Models.Generated;
    using UnityEngine;

    public class EquipmentItemBalancingModel
    {
        #region Fields

        /// <summary>
        /// Only the reference passed to the constructor is kept.
        /// </summary>
        private BalancingEquipment balancingData;

        #endregion Fields

        #region Constructors

        public EquipmentItemBalancingModel(BalancingEquipment pBalancingEquipment)
        {
            this.balancingData = pBalancingEquipment;
        }

        #endregion Constructors

        #region Properties

        public int stars
        {
            get
            {
                return this.balancingData.stars;
            }
        }

        public int id
        {
            get
            {
                return this.balancingData.id;
            }
        }

        public SlotType slotType
        {
            get
            {
                return this.balancingData.slotType;
            }
        }

        public EquipmentRarityType rarityType
        {
            get
            {
                return this.balancingData.rarity;
            }
        }


        public string collectorsId
        {
            get
            {
                return this.balancingData.collectorsId;
            }
        }

        
        public List<BalancingComplexEquipmentStat> GetComplexEquipmentStats
        {
            get
            {
                return this.balancingData.complexStat;
            }
        }

        /// <summary>
        /// Equals the number of complex stats and sizes the array that AllStats builds.
        /// </summary>
        public int TotalStats
        {
            get
            {
                int total = 0;
                total+= balancingData.complexStat.Count;
                return total;
            }
        }
       
        /// <summary>
        /// Places each complex stat at the slot named by its own index field, not at its list
        /// position. For example, stats with indexes 2, 0 and 1 end up in order 0, 1, 2. An index
        /// outside 0..Count-1 throws IndexOutOfRangeException, a repeated index overwrites the
        /// earlier stat, and an unused index stays null.
        /// </summary>
        public object[] AllStats
        {
            get
            {
                object[] total = new object[TotalStats];
                for (int i = 0; i < balancingData.complexStat.Count; i++)
                {
                    total[balancingData.complexStat[i].index] = balancingData.complexStat[i];
                }
                return total;
            }
        }


        #endregion Properties

        #region Methods


        
        /// <summary>
        /// Returns the record's list, not a copy.
        /// </summary>
        public List<BalancingEquipmentBaseAbility> GetBaseAbilityStats()
        {
            return balancingData.equipmentAbilities;
        }

        /// <summary>
        /// Builds a new list on each call containing the stat values whose statIndex matches; it is
        /// empty when none match.
        /// </summary>
        public List<BalancingComplexEquipmentStatValue> GetCurrentComplexEquipmentStatValue(int statindex)
        {
            List<BalancingComplexEquipmentStatValue> total = new List<BalancingComplexEquipmentStatValue>();
            for (int i = 0; i < balancingData.complexStatValue.Count; i++)
            {
                if (balancingData.complexStatValue[i].statIndex == statindex)
                {
                    total.Add(balancingData.complexStatValue[i]);
                }
            }
            return total;
        }

        
        /// <summary>
        /// Returns the record's list, not a copy.
        /// </summary>
        public List<BalancingEquipmentAbilityChances> GetPotentialAbilitStatsPoolChances()
        {
            return this.balancingData.EquipmentAbilityChances;
        }

        #endregion Methods
    }
}
