/*
 * Holds the player's heroes, up to three numbered hero formations and the pending chaos merge
 * entries. ParseAndAdd builds heroes from server data: it takes each hero's balancing blueprint,
 * equips the server slots through EquipmentInventoryModel and then announces the hero. Formations
 * only refer to heroes already in the list, because AddToFormation looks them up by server id.
 * Removing a hero first takes it out of every formation. Pending chaos merge entries are ticked
 * once a second through the time callback hooked up after injection.
 */
using System;
using System.Collections.Generic;

using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Helpers.DataStructures;
using ElroRia.Hellraiser.Net.Generated;
using CombatCommon = ElroRia.Hellraiser.Net.Generated.CombatCommon;
using ElroRia.Hellraiser.Net.Helpers;
using ElroRia.SimpleLogger;

using Object = System.Object;

namespace ElroRia.Hellraiser.Account.Models
{
	public class HeroesInventoryModel
	{
        /// <summary>
        /// Formation ids from 0 up to this value minus one always exist after Reset, and
        /// SetFormationIndex and the any-formation checks rely on that range.
        /// </summary>
        private const int MAX_FORMATIONS_AMOUNT = 3;

		private List<ActorDataModel> heroes;
        private List<ChaosMergeDataModel> chaosMergeHeroes;
        /// <summary>
        /// Maps a formation id to its formation; Reset creates keys 0 to 2, and only AddToFormation
        /// adds other ids.
        /// </summary>
        private Dictionary<int, FormationVO> heroFormations;
        
		public HeroesInventoryModel()
		{
			// heroes is still null on this first call, so Reset only creates the empty collections
			// and the three FullBack formations.
			Reset();
		}

		public List<ActorDataModel> GetHeroes()
		{
			return heroes;
		}

        public List<ChaosMergeDataModel> GetChaosMergeHeros()
        {
            return chaosMergeHeroes;
        }

        public int Cap { get; private set; }

        public int CurrentFormationIndex { get; private set; }

        [Inject]
		public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }
        [Inject]
        public ActorsBalancingModel BalancingModel { get; set; }
        [Inject]
        public EquipmentInventoryModel EquipmentInventoryModel { get; set; }

		[Inject]
		public TimeCallbacks TimeCallbacks { get; set; }
		[PostConstruct]
		public void Init()
		{
			// Runs after injection, when TimeCallbacks is set, and hooks OnTick to the
			// once-a-second callback.
			TimeCallbacks.UpdateEverySecondCallback.AddListener(OnTick);
		}

		public void Reset()
		{
			if (heroes != null)
			{
				// Walks backward because RemoveHero deletes from this list; each removal also
				// clears formations and fires OnHeroRemovedCallback.
				for (var i = heroes.Count - 1; i >= 0; i--)
				{
					var hero = heroes[i];
					RemoveHero(hero.ServerID);
				}
			}

			heroes = new List<ActorDataModel>();
			heroFormations = new Dictionary<int, FormationVO>();
            chaosMergeHeroes = new List<ChaosMergeDataModel>();

            // Recreates the fixed formations so GetCurrentActiveFormation and the any-formation
            // checks always find keys 0 to 2.
            for (int i = 0; i < MAX_FORMATIONS_AMOUNT; ++i)
            {
                heroFormations[i] = new FormationVO(EFormationType.FullBack);
            }
		}

        public void Init(int cap)
        {
            Cap = cap;
        }

        /// <summary>
        /// Maps hero1 to hero5 onto slots 0 to 4, skips empty hero fields and gives every hero the
        /// formation's single type. Slots are filled with GetHero results by server id, so the
        /// heroes must already be parsed.
        /// </summary>
        public void InitFormation(CombatCommon.HeroFormation formation, int formationID)
        {
            if(formation == null)
                return;
            InitHero(formation.hero1, 0, formationID, formation.formationType);
            InitHero(formation.hero2, 1, formationID, formation.formationType);
            InitHero(formation.hero3, 2, formationID, formation.formationType);
            InitHero(formation.hero4, 3, formationID, formation.formationType);
            InitHero(formation.hero5, 4, formationID, formation.formationType);
        }

        private void InitHero(Hero hero, Int32 slotId, Int32 formationId, CombatCommon.FormationType formationType)
        {
            if(hero == null)
                return;
            var type = ProtoDataMapper.FormationTypeFromProto(formationType);
            AddToFormation(formationId, type, slotId, hero.id.id);
        }

		public ActorDataModel ParseAndAdd(ObtainedProduct product)
		{
			if (!product.IsHero())
			{
				return null;
			}

			return ParseAndAdd(product.hero);
		}

		/// <summary>
		/// Returns the stored hero if its server id is already known, so parsing the same hero
		/// twice adds nothing and fires no callback; an unknown definition is logged and yields
		/// null.
		/// </summary>
		public ActorDataModel ParseAndAdd(Hero hero)
		{
			var heroData = GetHero(hero.id.id);
			if (heroData != null)
			{
				return heroData;
			}

			var balancingData = BalancingModel.GetBlueprint(hero);
			if (balancingData == null)
			{
				LoggerUtil.LogError(LoggerTags.DATA_INVENTORY, LoggerSubTag.NONE, "Unknown actor definition from server!\n" + "\tdefinitionID = " + hero.definitionId + "\n" + "\tlevel = " + hero.level + "\n" + "\tfusionPoints = " + hero.fusionPoints);
				return null;
			}

			heroData = balancingData;

            heroes.Add(heroData);

			if (hero.equipmentSlots != null)
			{
				// Equips each server slot before the added callback fires, so listeners see the
				// hero with its relics in place.
				for (int i = 0; i < hero.equipmentSlots.Count; ++i)
				{ 
                    EquipmentInventoryModel.Equip(hero.equipmentSlots[i], heroData);
				}
			}

			CharacterManagementCallbacks.OnHeroAddedCallback.Dispatch(heroData);

			return heroData;
		}
        
        /// <summary>
        /// Clears the id from all formations even when no hero with that id is stored; a missing
        /// hero is only logged.
        /// </summary>
        public void RemoveHero(int pServerId)
        {
            RemoveFromAllFormations(pServerId);

            var data = GetHero(pServerId);
            if (data != null)
            {
                heroes.Remove(data);
                CharacterManagementCallbacks.OnHeroRemovedCallback.Dispatch(data);
            }
            else
            {
                LoggerUtil.LogError(LoggerTags.DATA_INVENTORY, $"Can't find hero [{pServerId}] to remove");
            }
        }

        private void RemoveFromAllFormations(Int32 pServerId)
        {
            foreach (var item in heroFormations)
            {
                FormationVO formation = item.Value;
                formation.RemoveHero(pServerId);
            }
        }

        /// <summary>
        /// Creates the formation if the id is new, switches its type when it differs, then places
        /// the hero in the slot. The hero is looked up here, so an id not yet in the inventory
        /// gives AddHero a null.
        /// </summary>
        public void AddToFormation(Int32 pFormationID, EFormationType pFormationType, Int32 pSlotID, Int32 pServerId)
        {
            if (!heroFormations.ContainsKey(pFormationID))
            {
                heroFormations[pFormationID] = new FormationVO(pFormationType);
                
            }
            if (pFormationType != heroFormations[pFormationID].Type)
            {
                heroFormations[pFormationID].ChangeType(pFormationType);
            }

            heroFormations[pFormationID].AddHero(pSlotID, GetHero(pServerId));
        }

        public FormationVO GetCurrentActiveFormation()
        {
            if (heroFormations.ContainsKey(CurrentFormationIndex))
            {
                return heroFormations[CurrentFormationIndex];
            }

            return null;
        }

        /// <summary>
        /// Indices outside 0 to 2 are ignored and the previous index stays.
        /// </summary>
        public void SetFormationIndex(Int32 newIndex)
        {
            if(newIndex >= 0 && newIndex < MAX_FORMATIONS_AMOUNT)
            {
                CurrentFormationIndex = newIndex;
            }
        }    
        
        public FormationVO GetFormation(int formationID)
        {
            if(heroFormations.ContainsKey(formationID))
            {
                return heroFormations[formationID];
            }

            return null;
        }

        /// <summary>
        /// The current index stays within 0 to 2, and Reset always creates those formations, so the
        /// lookup finds one.
        /// </summary>
        public Int32 CurrentFormationSize()
        {
            return GetCurrentActiveFormation().formationSize;
        }        

        /// <summary>
        /// Uses the indexer, so an id with no formation throws KeyNotFoundException.
        /// </summary>
        public Int32 FormationSize(Int32 formationID)
        {
            return heroFormations[formationID].formationSize;
        }

        public ActorDataModel GetHero(Int32 pServerId)
        {
            for (var i = 0; i < heroes.Count; i++)
            {
                var hero = heroes[i];
                if (hero.ServerID == pServerId)
                {
                    return hero;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first hero that matches collector id, stars, level and fusion points;
        /// pFusionPoints is compared with the UPGRADE level.
        /// </summary>
        public ActorDataModel GetHero(string pCollectorID, int pStarRating, int pLevel, int pFusionPoints)
		{
			for (var i = 0; i < heroes.Count; i++)
			{
				var hero = heroes[i];
                if (hero.CollectorID == pCollectorID && hero.Stars == pStarRating && hero.GetLevel(ELevelLikeThing.LEVEL) == pLevel && hero.GetLevel(ELevelLikeThing.UPGRADE) == pFusionPoints)
				{
					return hero;
				}
			}

			return null;
		}

        /// <summary>
        /// formationID must name an existing formation, because the result of GetFormation is used
        /// without a null check.
        /// </summary>
        public bool IsInFormation(Int32 formationID, Int32 pServerId)
        {
            FormationVO formation = GetFormation(formationID);
            return formation.HasHero(pServerId);
        }

        /// <summary>
        /// Checks only formations 0 to 2; formations added under other ids by AddToFormation are
        /// not checked.
        /// </summary>
        public bool IsInAnyFormation(Int32 pServerId)
        {
            for (Int32 i = 0; i < MAX_FORMATIONS_AMOUNT; ++i)
            {
                FormationVO formation = heroFormations[i];
                if (formation.HasHero(pServerId))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when the hero is the single hero of a formation that holds it, so losing the hero
        /// would leave that formation empty.
        /// </summary>
        public bool IsLastHeroInAnyFormation(Int32 pServerId)
        {
            for (Int32 i = 0; i < MAX_FORMATIONS_AMOUNT; ++i)
            {
                FormationVO formation = heroFormations[i];
                if (formation.HasHero(pServerId) && formation.heroesCount == 1)
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Copies the given model's data into the stored instance with the same server id, so
        /// references to the stored hero see the update; unknown ids are ignored.
        /// </summary>
        public void UpgradeHero(ActorDataModel actorDataModel)
        {
            var heroData = GetHero(actorDataModel.ServerID);
            if (heroData != null)
            {
                heroData.UpdateData(actorDataModel);
            }
        }

        private void OnTick(float deltaTime)
        {
            // Walks from the end toward the start, passing each entry the elapsed time reported by
            // the tick.
            for (var i = chaosMergeHeroes.Count - 1; i >= 0; i--)
            {
                var chaosMergeHeroDataModel = chaosMergeHeroes[i];
                chaosMergeHeroDataModel.Tick(deltaTime);
            }
        }

        /// <summary>
        /// Builds the entry from the server's remaining seconds, stars and id. There is no
        /// duplicate id check, so each call adds a new entry and fires the added callback.
        /// </summary>
        public ChaosMergeDataModel ParseAndAddPendingChaosMergeHero(PendingHero pending)
        {
            var chaosMergeDataVO = new ChaosMergeDataVO();
            chaosMergeDataVO.chaosMergeRemainingTime = pending.remainingSeconds;
            chaosMergeDataVO.chaosMergeStars = pending.stars;
            chaosMergeDataVO.id = pending.id;
            var chaosMergeDataModel = new ChaosMergeDataModel(chaosMergeDataVO);
            chaosMergeHeroes.Add(chaosMergeDataModel);

            CharacterManagementCallbacks.OnChaosMergeDataModelAddedCallback.Dispatch(chaosMergeDataModel);

            return chaosMergeDataModel;
        }

        /// <summary>
        /// Removes only the first entry with the id and fires the removed callback for it; nothing
        /// happens if no entry matches.
        /// </summary>
        public void RemovePendingChaosMergeHero(int id)
        {
            for (int i = 0; i < chaosMergeHeroes.Count; i++)
            {
                if (chaosMergeHeroes[i].Id == id)
                {
                    var chaosMergeDataModel = chaosMergeHeroes[i];
                    chaosMergeHeroes.RemoveAt(i);

                    CharacterManagementCallbacks.OnChaosMergeDataModelRemovedCallback.Dispatch(chaosMergeDataModel);

                    break;
                }
            }
        }
    }
}
