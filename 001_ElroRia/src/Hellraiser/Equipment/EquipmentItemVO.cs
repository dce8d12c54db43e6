/*
 * Wraps a network EquipmentItem together with its balancing model. Callers read per-instance state
 * such as level and abilities from the item, and static data such as stars and stats from the
 * balancing data. The slot type is converted once in the constructor. Complex stat lookups combine
 * both sources: a stat is found by index in the balancing data, and its current values become a
 * SkillDescription. Clone copies the item so that edits to the copy leave the original untouched,
 * while the balancing data stays shared.
 */
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Helpers.DataStructures;
using ElroRia.Hellraiser.Net.Generated;
using System.Collections.Generic;
using ElroRia.Hellraiser.SkillSystem;
using Core.Localization;
using UnityEngine;

namespace ElroRia.Hellraiser.Equipment
{
    public class EquipmentItemVO
    {
        private EquipmentItem item;
        public EquipmentItemBalancingModel balancingData;

        private EquipmentSlotType slotType;

        public EquipmentItemVO( EquipmentItem equipItem, EquipmentItemBalancingModel balData )
        {
            item = equipItem;
            balancingData = balData;
            // Converted once here; GetSlotType returns this cached value, so a later change to
            // balancingData.slotType is not reflected.
            slotType = ProtoDataMapper.ConvertEquipSlotType( balancingData.slotType );
        }

        // getters
        public EquipmentItem GetItem
        {
            get
            {
                return item;
            }
        }

        public EquipmentSlotType GetSlotType
        {
            get
            {
                return slotType;
            }
        }

        public int Stars
        {
            get
            {
                return balancingData.stars;
            }
        }

        public string CollectorsId
        {
            get
            {
                return balancingData.collectorsId;
            }
        }

        /// <summary>
        /// Builds the localization key from the collectors id, so "abc" gives "equipment_abc_name".
        /// </summary>
        public static string GetName( string pCollectorsId )
        {
            return Localize.Text( "equipment_" + pCollectorsId + "_name" );
        }

        public List<BalancingEquipmentBaseAbility> GetBaseEquipmentAbilityStats
        {
            get
            {
                return balancingData.GetBaseAbilityStats();
            }
        }

        /// <summary>
        /// Matches each ability's id against slotIndex rather than using list position, and returns
        /// the first match or null when no ability has that id.
        /// </summary>
        public EquipmentAbility GetSecondaryAbilityByIndex( int slotIndex )
        {
            for( int i = 0; i < item.abilities.Count; i++ )
            {
                if( item.abilities[i].id == slotIndex )
                {
                    return item.abilities[i];
                }
            }
            return null;
        }

        public List<BalancingComplexEquipmentStat> GetComplexEquipmentStats
        {
            get
            {
                return balancingData.GetComplexEquipmentStats;
            }
        }

        /// <summary>
        /// Finds the complex stat whose index field equals index, then turns the current values for
        /// that index into SkillBalancing entries, with key going to Id and value going to Value.
        /// Balancing stays null when there are no values, and the method returns null when no stat
        /// matches.
        /// </summary>
        public SkillDescription GetComplexSkillDescriptionByIndex( int index )
        {
            for( int i = 0; i < balancingData.GetComplexEquipmentStats.Count; i++ )
            {
                if( balancingData.GetComplexEquipmentStats[i].index == index )
                {
                    SkillDescription skillDesc = new SkillDescription();
                    skillDesc.SkillId = new SkillID( GetComplexEquipmentStats[i].skillID );
                    List<BalancingComplexEquipmentStatValue> complexStatValues = GetCurrentComplexEquipmentStatValuesByStatIndex( index );
                    for( int j = 0; j < complexStatValues.Count; j++ )
                    {
                        SkillBalancing skillBalance = new SkillBalancing();
                        skillBalance.Id = complexStatValues[j].key;
                        skillBalance.Value = complexStatValues[j].value;
                        if( skillDesc.Balancing == null )
                        {
                            skillDesc.Balancing = new List<SkillBalancing>();
                        }
                        skillDesc.Balancing.Add( skillBalance );
                    }
                    return skillDesc;
                }
            }
            return null;
        }

        public int TotalStats
        {
            get
            {
                return balancingData.TotalStats;
            }
        }

        /// <summary>
        /// Passed straight through from the balancing data as an untyped array.
        /// </summary>
        public object[] AllStats
        {
            get
            {
                return balancingData.AllStats;
            }
        }


        public List<BalancingComplexEquipmentStatValue> GetCurrentComplexEquipmentStatValuesByStatIndex( int statindex )
        {
            return balancingData.GetCurrentComplexEquipmentStatValue( statindex );
        }

        /// <summary>
        /// Copies id, definitionId, level and each ability into new objects, so the copy can be
        /// changed without touching this item; balancingData is passed through as the same
        /// reference.
        /// </summary>
        public EquipmentItemVO Clone()
        {
            EquipmentItem origItem = item;
            EquipmentItem newItem = new EquipmentItem();
            newItem.id = origItem.id;
            newItem.definitionId = origItem.definitionId;
            newItem.level = origItem.level;
            // Empties whatever list the new item starts with before the copies are added.
            newItem.abilities.Clear();
            for( int i = 0; i < origItem.abilities.Count; i++ )
            {
                EquipmentAbility origAb = origItem.abilities[i];
                EquipmentAbility newAb = new EquipmentAbility();
                newAb.id = origAb.id;
                newAb.definitionId = origAb.definitionId;
                newAb.currentlevel = origAb.currentlevel;
                newAb.maxlevel = origAb.maxlevel;
                newAb.isUnlocked = origAb.isUnlocked;
                newAb.isVisible = origAb.isVisible;
                newItem.abilities.Add( newAb );
            }
            EquipmentItemVO newItemVO = new EquipmentItemVO( newItem, balancingData );
            return newItemVO;
        }

        public int GetItemLevel
        {
            get
            {
                return item.level;
            }
        }

        /// <summary>
        /// Returns false as soon as any ability is locked or below its maxlevel, so an item with no
        /// abilities counts as maxed.
        /// </summary>
        public bool AreSecondaryStatsMaxed
        {
            get
            {
                List<EquipmentAbility> arrAbs = GetItem.abilities;
                for( int i = 0; i < arrAbs.Count; i++ )
                {
                    if( !arrAbs[i].isUnlocked )
                    {
                        return false;
                    }

                    if( arrAbs[i].currentlevel < arrAbs[i].maxlevel )
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// As with the check above, an empty ability list gives true.
        /// </summary>
        public bool AreAllAbilitiesVisible
        {
            get
            {
                List<EquipmentAbility> arrAbs = item.abilities;
                for( int i = 0; i < arrAbs.Count; i++ )
                {
                    if( !arrAbs[i].isVisible )
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// The price doubles per star from 100 at one star: stars 3 gives 2^2 * 100 = 400, and
        /// stars 0 gives 50.
        /// </summary>
        public float GetSellPrice()
        {
            return Mathf.Pow( 2, Stars-1 ) * 100;
        }
    }
}
