/*
 * Holds the state of one combat: mode, seed, server combat data, the hero wave, the enemy waves,
 * waypoints and result values such as the star rating. SetInjectData must run before
 * SetCombatInfo. SetCombatInfo picks the behaviour configuration from the options and preference
 * model stored there, and it initialises the skills controller created there. SetCombatInfo first
 * clears the previous combat, including the waypoint list and the waves, so anything added before
 * it through InitWaypoints, AddHeroes or AddEnemyWave is dropped. SetWaveIndex then moves the
 * combat to a wave and derives the waypoint and center position that other code reads.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Config;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.RewardSystem.VOs;
using EvmeTro.RockyCore.Random;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.SimpleLogger;
using UnityEngine;

namespace ElroRia.Hellraiser.Combat.Models
{
    public class CombatModel
    {
        public int Seed { get; private set; }
        public CombatVO CombatVO { get; private set; }
        public UUID BattleId = null;
        public long StartingPlayerLevel = 0;
        public long StartingPlayerXP = 0;
        public int PvPTierID = 0;
        public bool IsLastPvpOpponent = false;
        public ECombatMode Mode { get; private set; }
        public CombatBehaviourConfiguration combatBehaviourConfiguration { get; private set; }
        public ConsolidatedRewardVO CombatRewards = null;
        public int StarRating { get; private set; }
        /// <summary>
        /// Victory needs at least one living hero and no abort, and Heroes must be set before this
        /// is read.
        /// </summary>
        public bool IsVictory { get { return Heroes.AliveCount() > 0 && !IsAbort; } }
        public CombatWave Heroes { get; private set; }
        public int currentWaveIndex { get; private set; }
        /// <summary>
        /// Reads through CombatVO, which Clear sets to null, so it is only usable while a combat is
        /// set.
        /// </summary>
        public int waveCount { get { return CombatVO.WaveCount; } }
        public bool IsAbort = false;
        public bool HasCombatStarted = false;
        public bool HasCombatEnded = false;
        /// <summary>
        /// Enemy waves are kept in the order AddEnemyWave was called, and CurrentWave indexes them
        /// with currentWaveIndex.
        /// </summary>
        private List<CombatWave> EnemyWaves = new List<CombatWave>();
        /// <summary>
        /// Holds clones of the hero data taken in AddHeroes, kept apart from the live models that
        /// the combat works on.
        /// </summary>
        private List<ActorDataModel> CopyOfHeroesAtStart;
        public SkillsController skillsController;
        public Transform HeroesSpawnPoint;
        /// <summary>
        /// Indexes EnemyWaves directly, so currentWaveIndex must lie within the waves added so far.
        /// </summary>
        public CombatWave CurrentWave => EnemyWaves[currentWaveIndex];
        private Vector3 _currentWaypoint;
        public List<Transform> CombatWaypoints { get; private set; }
        public Vector3 CurrentWaypoint
        {
            get
            {
                return _currentWaypoint;
            }
        }
        private Vector3 _combatCenterPosition;
        public Vector3 CombatCenterPosition
        {
            get
            {
                return _combatCenterPosition;
            }
        }
        private ICombatTimeService combatTimeService;
        public int GainedDominancePoints { get; set; }
        private IAccountPreferenceModel preferenceModel;
        public CombatLogicOptions combatLogicOptions;
        private CombatCallbacks combatCallbacks;

        public void InitWaypoints(Transform pHeroesSpawnPoint, Transform pWaypointParent)
        {
            HeroesSpawnPoint = pHeroesSpawnPoint;

            // GetComponentsInChildren also returns the parent's own transform, which the name
            // check below skips. A child that has the same name as the parent is skipped too.
            Transform[] waypoints = pWaypointParent.GetComponentsInChildren<Transform>();
            CombatWaypoints = new List<Transform>(waypoints.Length);
            for (int i = 0; i < waypoints.Length; i++)
            {
                Transform trans = waypoints[i];
                if (trans.name.Equals(pWaypointParent.name))
                {
                    continue;
                }

                CombatWaypoints.Add(trans);
            }
        }

        public void SetInjectData(ICombatTimeService pCombatTimeService, CombatCallbacks pCombatCallbacks, CombatLogicOptions pCombatLogicOptions)
        {
            combatLogicOptions = pCombatLogicOptions;
            // The preference model is fetched here and read later by
            // GetCombatBehaviourConfiguration for the title fight and tutorial flags.
            preferenceModel = Things.Get<IAccountPreferenceModel>();
            combatTimeService = pCombatTimeService;
            combatCallbacks = pCombatCallbacks;
            // Each call replaces any earlier SkillsController with a new one bound to this model
            // and to the injected time service and callbacks.
            skillsController = new SkillsController(this, combatTimeService,combatCallbacks);
        }

        public void SetCombatInfo(ECombatMode mode, CombatVO combatInfos, int seed, UUID battleId)
        {
            // Clearing runs first, so the previous combat's waves, heroes, skills and waypoints
            // are released before the new data is set.
            Clear();
            Mode = mode;
            CombatVO = combatInfos;
            // Needs Mode and CombatVO from the lines above, and needs the options and preference
            // model from SetInjectData.
            combatBehaviourConfiguration = GetCombatBehaviourConfiguration();
            skillsController.Init();
            this.BattleId = battleId;
            Seed = seed;
            // Seeds the shared NewSimpleRandom with the combat seed.
            NewSimpleRandom.SetSeed(Seed);
        }

        /// <summary>
        /// Replaces only the combat data; the behaviour configuration and all other state stay as
        /// SetCombatInfo left them.
        /// </summary>
        public void SetNewCombatVO(CombatVO pCombatVO)
        {
            CombatVO = pCombatVO;
        }

        /// <summary>
        /// Reseeds the shared random source without clearing any other state.
        /// </summary>
        public void SetNewCombatSeed(int pSeed)
        {
            Seed = pSeed;
            NewSimpleRandom.SetSeed(Seed);
        }

        /// <summary>
        /// Order of precedence: PvP, then the title fight until it is done, then tutorial stages 0
        /// and 1 of world 0 on Normal difficulty until the tutorial is done, and otherwise the
        /// adventure stage's own behaviour.
        /// </summary>
        private CombatBehaviourConfiguration GetCombatBehaviourConfiguration()
        {
            if (Mode == ECombatMode.PVP)
            {
                return combatLogicOptions.GetPvPBehaviour();
            }

            //Title fight
            if (!preferenceModel.GetBool(EPreferenceKey.IsBattleOfTitansDone, false))
            {
                // GetBool defaults to false, so a missing flag counts as not done and selects the
                // title fight.
                return combatLogicOptions.BattleOfTitansBehaviour;
            }

            // StageAddress is read only after the PvP and title checks, so those two paths never
            // touch it.
            StageAddress stageAddress = CombatVO.StageAddress;
            // Tutorial 1
            if (!preferenceModel.GetBool(EPreferenceKey.IsCombatTutorialDone, false))
            {
                // While the tutorial flag is unset, any stage outside Normal difficulty, world 0,
                // stages 0 and 1 falls through to the adventure behaviour below.
                if (stageAddress.Difficulty == EAdventureMapDifficulty.Normal)
                {
                    if (stageAddress.WorldID == 0)
                    {
                        if (stageAddress.StageID == 0)
                        {
                            return combatLogicOptions.GetTutorialBehaviour(0);
                        }
                        else if (stageAddress.StageID == 1)
                        {
                            return combatLogicOptions.GetTutorialBehaviour(1);
                        }
                    }
                }
            }

            return combatLogicOptions.GetAdventureModeBehaviour(stageAddress.Difficulty, stageAddress.WorldID, stageAddress.StageID);
        }

        public void SetCombatMode(ECombatMode pCombatMode)
        {
            Mode = pCombatMode;
        }

        /// <summary>
        /// Stores the wave and clones the data model of each occupied slot. CopyOfHeroesAtStart is
        /// only created when it is null, so two calls without a Clear between them append the
        /// second wave's clones after the first.
        /// </summary>
        public void AddHeroes(CombatWave pHeroes)
        {
            Heroes = pHeroes;
            if (CopyOfHeroesAtStart == null)
            {
                CopyOfHeroesAtStart = new List<ActorDataModel>();
            }

            // copy all heroes actorDataModel for later usage before they are modified in the combat
            for (int i = 0; i < Heroes.Slots.Count; i++)
            {
                SlotVO slot = pHeroes.Slots[i];
                if (slot.Actor != null)
                {
                    CopyOfHeroesAtStart.Add(slot.Actor.actorDataModel.Clone());
                }
            }
        }

        public void AddEnemyWave(CombatWave pEnemyWave)
        {
            EnemyWaves.Add(pEnemyWave);
        }

        /// <summary>
        /// The index is checked against the waypoint count. An index at or past that count is
        /// logged and leaves the index and positions unchanged.
        /// </summary>
        public void SetWaveIndex(int pNewIndex)
        {
            if (pNewIndex < CombatWaypoints.Count)
            {
                currentWaveIndex = pNewIndex;
                _currentWaypoint = CombatWaypoints[currentWaveIndex].position;
                // The center sits 2.5 units along x from the waypoint, so a waypoint at (10, 0, 4)
                // gives a center of (12.5, 0, 4).
                _combatCenterPosition.x = CurrentWaypoint.x + 2.5F;
                _combatCenterPosition.y = CurrentWaypoint.y;
                _combatCenterPosition.z = CurrentWaypoint.z;
            }
            else
            {
                LoggerUtil.LogError(LoggerTags.COMBAT, "Setting wave index that is out of bounds! :: pNewIndex = " + pNewIndex + " :: Waypoint count = " + CombatWaypoints.Count);
            }
        }

        /// <summary>
        /// PvP always rates 3 stars. Other modes use the fulfilled challenge count as given,
        /// without bounding it.
        /// </summary>
        public void SetStarRating(int challengesFulfilled)
        {
            if (Mode == ECombatMode.PVP)
            {
                StarRating = 3;
            }
            else
            {
                StarRating = challengesFulfilled;
            }
        }

        /// <summary>
        /// Returns the stored list itself rather than a copy. It is null after Clear until
        /// AddHeroes runs.
        /// </summary>
        public List<ActorDataModel> GetInitialHeroes()
        {
            return CopyOfHeroesAtStart;
        }

        /// <summary>
        /// Returns the live data models of occupied hero slots in slot order. Empty slots are left
        /// out, so list positions need not match slot ids.
        /// </summary>
        public List<ActorDataModel> GetCombatHeroes()
        {
            List<ActorDataModel> heroDataModels = new List<ActorDataModel>(Heroes.Slots.Count);
            for (int i = 0; i < Heroes.Slots.Count; i++)
            {
                SlotVO slot = Heroes.Slots[i];
                if (slot.Actor != null)
                {
                    heroDataModels.Add(slot.Actor.actorDataModel);
                }
            }

            return heroDataModels;
        }

        public List<ActorController> GetCombatHeroesActorControllers()
        {
            List<ActorController> actorControllers = new List<ActorController>(Heroes.Slots.Count);
            for (int i = 0; i < Heroes.Slots.Count; i++)
            {
                SlotVO slot = Heroes.Slots[i];
                if (slot.Actor != null)
                {
                    actorControllers.Add(slot.Actor);
                }
            }

            return actorControllers;
        }

        /// <summary>
        /// Collects the actor of every slot in every enemy wave, not only the current one. Unlike
        /// the hero methods, it does not check slots for an empty actor, so the list can hold null
        /// entries.
        /// </summary>
        public List<ActorController> GetCombatEnemiesActorControllers()
        {
            List<ActorController> actorControllers = new List<ActorController>();
            for (int i = 0; i < EnemyWaves.Count; i++)
            {
                CombatWave waveVo = EnemyWaves[i];
                for (int j = 0; j < waveVo.Slots.Count; j++)
                {
                    SlotVO slot = waveVo.Slots[j];
                    actorControllers.Add(slot.Actor);
                }

            }

            return actorControllers;
        }

        /// <summary>
        /// Enemy lookups use only the current wave. Any actor type other than Hero or Enemy gives
        /// null.
        /// </summary>
        public ActorController GetActor(EActorType actorType, int slotID)
        {
            switch (actorType)
            {
                case EActorType.Hero:
                    return Heroes.GetActor(slotID);
                case EActorType.Enemy:
                    return CurrentWave.GetActor(slotID);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reports the time service's current real time as the battle duration.
        /// </summary>
        public float BattleDurationInSeconds()
        {
            return combatTimeService.CurrentRealTime;
        }

        /// <summary>
        /// Resets per-combat state and calls Clear on the hero wave, each enemy wave and the skills
        /// controller before dropping them. StarRating, currentWaveIndex, the positions,
        /// GainedDominancePoints, the PvP fields and the starting player values keep their values.
        /// </summary>
        private void Clear()
        {
            Mode = ECombatMode.Default;
            Seed = 0;
            IsAbort = false;
            CombatVO = null;
            BattleId = null;
            CombatRewards = null;
            HasCombatStarted = false;
            HasCombatEnded = false;
            if(Heroes != null)
            {
                Heroes.Clear();
            }
            Heroes = null;
            CopyOfHeroesAtStart = null;
            if (skillsController != null)
            {
                skillsController.Clear();
            }
            if (EnemyWaves != null)
            {
                for (int i = 0; i < EnemyWaves.Count; i++)
                {
                    EnemyWaves[i].Clear();
                }
                EnemyWaves.Clear();
            }
            // The waypoint list is emptied but kept, so InitWaypoints has to run again before
            // SetWaveIndex can succeed.
            if (CombatWaypoints != null)
            {
                CombatWaypoints.Clear();
            }

        }
    }
}
