/*
 * Plain data holders for rewards. RewardViewVO gathers one reward's items by kind: actors,
 * equipment, currency amounts keyed by int id, energy amounts keyed by EnergyType, player XP and
 * alliance points. The Consolidated* classes each pair a count with what it counts, and
 * ConsolidatedRewardVO groups them by kind; RewardController passes it to the level-up popup.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.RewardSystem.VOs;

namespace ElroRia.Hellraiser.RewardSystem.VOs
{
    public class RewardViewVO
    {

        /// <summary>
        /// All collections start empty and all counters start at zero, so callers can add to them
        /// without null checks.
        /// </summary>
        public RewardViewVO()
        {
            actors = new List<ActorDataModel>();
            equipmentItems = new List<EquipmentItemVO>();
            currency = new Dictionary<int, int>();
            energy = new Dictionary<EnergyType, int>();
            PlayerXp = 0;
            AlliancePoints = 0;
        }

        public List<ActorDataModel> actors
        {
            get;
            set;
        }

        public List<EquipmentItemVO> equipmentItems
        {
            get;
            set;
        }
            
        public Dictionary<int, int> currency
        {
            get;
            set;
        }

        public Dictionary<EnergyType, int> energy
        {
            get;
            set;
        }

        public int PlayerXp
        {
            get;
            set;
        }
        
        public int AlliancePoints
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Base for the consolidated entries; count is the amount, and the subclasses add what the
    /// amount is of.
    /// </summary>
    public class ConsolidatedReward
    {
        public int count;
    }

    public class ConsolidatedCurrencyReward : ConsolidatedReward
    {
        public int currencyid; 
    }

    public class ConsolidatedEnergyReward : ConsolidatedReward
    {
        public EnergyType energyType;
    }

    public class ConsolidatedCharacterReward : ConsolidatedReward
    {
        public List<ActorDataModel> actorList = new List<ActorDataModel>();
    }

    public class ConsolidatedEquipmentReward : ConsolidatedReward
    {
        public List<EquipmentItemVO> equipmentList = new List<EquipmentItemVO>();
    }
    
    public class ConsolidatedPlayerXPReward : ConsolidatedReward
    {
       
    }
    
    public class ConsolidatedAlliancePointsReward : ConsolidatedReward
    {
       
    }

    /// <summary>
    /// Lists hold currencies, energies, equipment and characters, while player XP and alliance
    /// points are single entries; every field starts non-null.
    /// </summary>
    public class ConsolidatedRewardVO
    {
        public List<ConsolidatedCurrencyReward> consolidatedCurrencies=new List<ConsolidatedCurrencyReward>();
        public List<ConsolidatedEnergyReward> consolidatedEnergies=new List<ConsolidatedEnergyReward>();
        public List<ConsolidatedEquipmentReward> consolidatedEquipments=new List<ConsolidatedEquipmentReward>();
        public List<ConsolidatedCharacterReward> consolidatedCharacters=new List<ConsolidatedCharacterReward>();
        public ConsolidatedPlayerXPReward consolidatedPlayerXp = new ConsolidatedPlayerXPReward();
        public ConsolidatedAlliancePointsReward consolidatedAlliancePoints = new ConsolidatedAlliancePointsReward();
    }
    
}
