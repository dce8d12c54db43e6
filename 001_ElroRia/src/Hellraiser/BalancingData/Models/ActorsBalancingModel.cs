/*
 * Indexes actor balancing rows by definition id and builds ActorDataModel blueprints from them.
 * ProcessNewData rebuilds three collections together: the row lookup, a per-collector list of
 * max-level blueprints sorted by star count, and a flat list holding the highest-star blueprint of
 * each collector. The public GetBlueprint overloads turn server heroes, hero info records, combat
 * enemies or a bare id into arguments for one private builder. The remaining lookups only read the
 * collections ProcessNewData filled, so they find nothing until it has run.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.InfernalBot.VO;
using ElroRia.Hellraiser.Net.Generated.CombatCommon;

namespace ElroRia.Hellraiser.BalancingData.Models
{
    public class ActorsBalancingModel : ABalancingModel
    {
        /// <summary>
        /// Balancing rows keyed by their id; every GetBlueprint overload ends up reading from here.
        /// </summary>
        private readonly Dictionary<int, BalancingActor> actorsBalancing = new Dictionary<int, BalancingActor>();
        /// <summary>
        /// Per collector id, every blueprint of that collector at max level, sorted ascending by
        /// Stars once processing ends, so the last entry has the most stars.
        /// </summary>
        private readonly Dictionary<string, List<ActorDataModel>> allActorVOsByCollection = new Dictionary<string, List<ActorDataModel>>();
        /// <summary>
        /// One blueprint per collector: the last, highest-star entry of each list in
        /// allActorVOsByCollection, added in that dictionary's enumeration order.
        /// </summary>
        private readonly List<ActorDataModel> allActorVOs = new List<ActorDataModel>();

        protected override void ProcessNewData()
        {
            // All three collections are cleared first, so a repeated call replaces the previous
            // data instead of appending to it or failing on keys that already exist.
            actorsBalancing.Clear();
            allActorVOsByCollection.Clear();
            allActorVOs.Clear();

            for (int i = 0; i < data.Actors.Count; i++)
            {
                var actor = data.Actors[i];
                // Dictionary.Add throws ArgumentException if two rows share an id, which stops the
                // rebuild partway through.
                actorsBalancing.Add(actor.id, actor);
                // The row was just added, so this lookup finds it and does not return null here;
                // the blueprint starts with the bare-id defaults and is then raised to max level.
                var actorVO = GetBlueprint(actor.id);
                actorVO.SetToMaxLevel(ELevelLikeThing.LEVEL);
                List<ActorDataModel> actorList;
                // A collector's list is created the first time that collector id appears.
                if (!allActorVOsByCollection.TryGetValue(actorVO.CollectorID, out actorList))
                {
                    actorList = new List<ActorDataModel>();
                    allActorVOsByCollection.Add(actorVO.CollectorID, actorList);
                }
                actorList.Add(actorVO);
            }

            // sort all actor VOs by star level and get the highest for each collector id
            foreach (var actorVOs in allActorVOsByCollection.Values)
            {
                // Sorting changes the same lists that GetAllActorVOsAtMaxLevelByCollectorID
                // returns. Example: blueprints with 3, 1 and 5 stars become 1, 3, 5, and the
                // 5-star one goes into allActorVOs.
                actorVOs.Sort(OrderByStarLevel);
                allActorVOs.Add(actorVOs[actorVOs.Count - 1]);
            }
        }

        /// <summary>
        /// Ascending comparison for List.Sort: a negative result puts a1 first. Equal star counts
        /// give 0, and List.Sort is not stable, so their relative order is unspecified.
        /// </summary>
        private int OrderByStarLevel(ActorDataModel a1, ActorDataModel a2)
        {
            return a1.Stars - a2.Stars;
        }

        /// <summary>
        /// Maps a server hero field by field: level and xp to the level pair, fusion points and
        /// progress to the upgrade pair, transcendence and its progress to the overpower pair, and
        /// the four stat fields to upgrade points; the hero's server id is kept.
        /// </summary>
        public ActorDataModel GetBlueprint(Hero pServerHero)
        {
            return GetBlueprint(
                pServerHero.definitionId,
                pServerHero.id.id,
                pServerHero.level,
                pServerHero.xp,
                pServerHero.fusionPoints,
                pServerHero.fusionProgress,
                pServerHero.transcendence,
                pServerHero.transcendenceProgress,
                pServerHero.hp,
                pServerHero.attack, 
                pServerHero.defense, 
                pServerHero.initiative);
        }

        /// <summary>
        /// Plain blueprint for a definition id: server id -1, level 1 and every other value 0.
        /// Returns null for an unknown id.
        /// </summary>
        public ActorDataModel GetBlueprint(int actorDefinitionID)
        {
            return GetBlueprint(actorDefinitionID, -1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// The definition id is first resolved from the hero id and star rating; when nothing
        /// matches it is -1, and the result is null unless a row has id -1. Only level and fusion
        /// points are carried over.
        /// </summary>
        public ActorDataModel GetBlueprint(HeroInfoVO pHeroInfoVO)
        {
            var actorDefinitionID = GetDefinitionID(pHeroInfoVO.HeroID, pHeroInfoVO.StarRating);
            return GetBlueprint(
                actorDefinitionID,
                -1,
                pHeroInfoVO.Level,
                0, 
                pHeroInfoVO.FusionPoints,
                0, 
                0,
                0, 
                0,
                0, 
                0, 
                0);
        }

        /// <summary>
        /// Enemies keep their level, transcendence and stat points; server id is -1 and the xp,
        /// fusion and progress values are 0.
        /// </summary>
        public ActorDataModel GetBlueprint(CombatEnemy pCombatEnemy)
        {
            return GetBlueprint(
                pCombatEnemy.definitionId,
                -1,
                pCombatEnemy.level,
                0, 
                0,
                0, 
                pCombatEnemy.transcendence,
                0, 
                pCombatEnemy.hp,
                pCombatEnemy.attack,
                pCombatEnemy.defense,
                pCombatEnemy.initiative);
        }

        //Use the public methods for better readability 
        private ActorDataModel GetBlueprint(
            int actorDefinitionID, 
            int serverId, 
            int levelLevel, 
            int levelXp, 
            int upgradeLevel,
            int upgradeXp, 
            int overpowerLevel,
            int overpowerXp, 
            int healthUpgradePoints, 
            int attackUpgradePoints, 
            int defenseUpgradePoints, 
            int initiativeUpgradePoints)
        {
            // Each successful call builds a new ActorDataModel over a new ActorDataVO. An id
            // missing from actorsBalancing gives null, so callers of every overload must handle
            // null.
            BalancingActor balancingData;
            if (actorsBalancing.TryGetValue(actorDefinitionID, out balancingData))
            {
                return new ActorDataModel(new ActorDataVO
                {
                    balancingData = balancingData,
                    ServerID = serverId,
                    actorLevel = levelLevel,
                    actorXp = levelXp,
                    actorUpgradeLevel = upgradeLevel,
                    actorUpgradeXp = upgradeXp,
                    actorOverpowerLevel = overpowerLevel,
                    actorOverpowerXp = overpowerXp,
                    upgradePointHealthPoints = healthUpgradePoints,
                    upgradePointAttack = attackUpgradePoints,
                    upgradePointDefense = defenseUpgradePoints,
                    upgradePointInitiative = initiativeUpgradePoints
                });
            }
            return null;
        }

        /// <summary>
        /// Linear scan over all rows. Returns the id of the first row, in enumeration order, that
        /// matches both collector id and star count, or -1 when none does.
        /// </summary>
        public int GetDefinitionID(string collectorsId, int starRating)
        {
            foreach (var actor in actorsBalancing.Values)
            {
                if (actor.collectorsId == collectorsId && actor.stars == starRating)
                {
                    return actor.id;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the internal list itself, sorted ascending by stars. The indexer throws
        /// KeyNotFoundException for an unknown collector id, unlike
        /// GetActorVOLastStarLevelByCollectorID.
        /// </summary>
        public List<ActorDataModel> GetAllActorVOsAtMaxLevelByCollectorID(string pCollectorID)
        {
            return allActorVOsByCollection[pCollectorID];
        }

        /// <summary>
        /// Builds a new set on each call; a collector id shared by several rows appears once.
        /// </summary>
        public HashSet<string> GetAllCollectorsIds()
        {
            var collectorIds = new HashSet<string>();
            foreach (var actorBalancing in actorsBalancing)
            {
                collectorIds.Add(actorBalancing.Value.collectorsId);
            }
            return collectorIds;
        }

        /// <summary>
        /// Returns the internal list, not a copy, so changes a caller makes persist until the next
        /// rebuild.
        /// </summary>
        public List<ActorDataModel> GetAllActorVOs()
        {
            return allActorVOs;
        }

        /// <summary>
        /// Last entry of the sorted list, meaning the blueprint with the most stars; null for an
        /// unknown collector id.
        /// </summary>
        public ActorDataModel GetActorVOLastStarLevelByCollectorID(string collectorId)
        {
            List<ActorDataModel> actorVOs;
            if (allActorVOsByCollection.TryGetValue(collectorId, out actorVOs))
            {
                return actorVOs[actorVOs.Count - 1];
            }
            return null;
        }

        /// <summary>
        /// Scans the one-per-collector list and returns the Name of that collector's highest-star
        /// blueprint, or an empty string when the collector is unknown.
        /// </summary>
        public string GetCharacterLocalizedName(string pCollection)
        {
            for (int i = allActorVOs.Count, j = 0; j < i; j++)
            {
                ActorDataModel actorDataModel = allActorVOs[j];
                if (actorDataModel.CollectorID == pCollection)
                {
                    return actorDataModel.Name;
                }
            }
            return string.Empty;
        }
    }
}
