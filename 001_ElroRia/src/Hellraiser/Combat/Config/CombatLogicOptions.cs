/*
 * Serialized asset that maps each kind of combat to a CombatBehaviourConfiguration. It holds one
 * entry for Battle of Titans, tutorial entries by step, and saga map entries per world and per
 * world and stage. It also holds one entry for PvP and one for debug. Lookups scan the arrays in
 * order and return the first match, or null when nothing matches.
 */
using UnityEngine;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.InfernalBot.VO;

namespace ElroRia.Hellraiser.Combat.Config
{
    /// <summary>
    /// One combat setup made of the external behaviour tree to run, optional customized actors and
    /// the stage visual ID. StartCombatCommand reads these to queue actor and stage bundles.
    /// </summary>
    [System.Serializable]
    public class CombatBehaviourConfiguration
    {
        public ExternalBehaviorTree combatBehaviour;

        [Header( "Fill this if you are using custom waves on Setup" )]
        public List<HeroInfoVO> customizedActors;

        /// <summary>
        /// Kept as this value when an entry in the asset doesn't set its own.
        /// </summary>
        public string StageVisualID = "010101";
    }

    /// <summary>
    /// Per-world fallback, consulted only when no world-and-stage entry matches.
    /// </summary>
    [System.Serializable]
    public class SagamapWorldOption
    {
        public int WorldID;
        public CombatBehaviourConfiguration configuration;
    }

    /// <summary>
    /// World-and-stage override, checked before the per-world defaults.
    /// </summary>
    [System.Serializable]
    public class SagamapOption
    {
        public int WorldID;
        public int StageID;
        public CombatBehaviourConfiguration configuration;
    }

    [System.Serializable]
    public class TutorialOption
    {
        public int Step;
        public CombatBehaviourConfiguration configuration;
    }

    [System.Serializable]
    public class PvPOption
    {
        public CombatBehaviourConfiguration configuration;
    }

    [System.Serializable]
    public class DebugOption
    {
        public CombatBehaviourConfiguration configuration;
    }

    [CreateAssetMenu( fileName = "CombatLogicOptions", menuName = "PELSALIA/CombatLogicOptions" )]
    public class CombatLogicOptions : ScriptableObject
    {
        [Header( "Combat Behaviour for Battle of Titans" )]
        public CombatBehaviourConfiguration BattleOfTitansBehaviour;

        [Header( "Combat Behaviours for Tutorial levels" )]
        [SerializeField]
        private TutorialOption[] tutorialBehavour;

        [SerializeField]
        [Header( "Default Combat Behaviours for SagaMap per world" )]
        private SagamapWorldOption[] defaultSagaMapBehavour;

        [SerializeField]
        private SagamapOption[] customSagaMapBehavour;

        [SerializeField]
        [Header( "Combat Behaviours for PvP" )]
        private PvPOption pvpBehavour;

        [SerializeField]
        [Header( "Debug Combat Behaviours. This will always run if it's set" )]
        private DebugOption debugBehavour;

        /// <summary>
        /// Returns the first entry whose Step equals pStep, so with duplicate steps the earlier
        /// entry wins; returns null if none matches.
        /// </summary>
        public CombatBehaviourConfiguration GetTutorialBehaviour( int pStep )
        {
            for ( int i = 0; i < tutorialBehavour.Length; i++ )
            {
                TutorialOption option = tutorialBehavour[i];
                if ( option.Step == pStep )
                    return option.configuration;
            }

            return null;
        }

        /// <summary>
        /// Custom entries win over world defaults. For world 2, stage 5, an entry for (2, 5) is
        /// returned if present, otherwise the first default for world 2, otherwise null.
        /// </summary>
        public CombatBehaviourConfiguration GetAdventureModeBehaviour( EAdventureMapDifficulty difficulty, int pWorldID, int pStageID )
        {
            for ( int i = 0; i < customSagaMapBehavour.Length; i++ )
            {
                SagamapOption option = customSagaMapBehavour[i];
                if ( option.WorldID == pWorldID && option.StageID == pStageID )
                    return option.configuration;
            }

            for ( int i = 0; i < defaultSagaMapBehavour.Length; i++ )
            {
                SagamapWorldOption option = defaultSagaMapBehavour[i];
                if ( option.WorldID == pWorldID )
                    return option.configuration;
            }

            return null;
        }

        #region PVP

        /// <summary>
        /// Returns the single PvP configuration as serialized, with no lookup.
        /// </summary>
        public CombatBehaviourConfiguration GetPvPBehaviour()
        {
            return pvpBehavour.configuration;
        }

        #endregion

        /// <summary>
        /// Null when no debug option is present; otherwise returns that option's configuration
        /// field.
        /// </summary>
        public CombatBehaviourConfiguration GetDebugBehaviour()
        {
            if ( debugBehavour != null )
            {
                return debugBehavour.configuration;
            }

            return null;
        }
    }
}
