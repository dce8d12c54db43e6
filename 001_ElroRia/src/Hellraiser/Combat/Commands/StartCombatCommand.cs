/*
 * Prepares the load of the combat level. It first records the player's level and XP as they stand
 * at the start. It then queues on LevelTransitionModel the asset bundles of every hero in the
 * player team, in each wave formation and in any customized actors, along with the bundles their
 * skills depend on. Next it queues the stage bundle and a fixed list of settings and feedback
 * prefabs to pre-cache. Every queuing call happens before LoadLevelSignal is dispatched with
 * "NewCombat".
 */
using strange.extensions.command.impl;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.InfernalBot.VO;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Levels.Transition.Commands;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Hellraiser.Combat.Commands
{
    /// <summary>
    /// When this signal is bound to StartCombatCommand, Strange injects its InitCombatConfigVO
    /// payload into the command's CombatConfigVO property.
    /// </summary>
    public class StartCombatSignal : strange.extensions.signal.impl.Signal<InitCombatConfigVO> { }

    public class StartCombatCommand : Command
    {
        #region injections

        [Inject]
        public InitCombatConfigVO CombatConfigVO { get; set; }

        [Inject]
        public AssetBundleModel AssetBundleModel { get; set; }

        [Inject]
        public SkillDatabase SkillDatabase { get; set; }

        [Inject]
        public LevelTransitionModel LevelTransitionModel { get; set; }

        [Inject]
        public LoadLevelSignal LoadLevelSignal { get; set; }

        [Inject]
        public CombatModel CombatModel { get; set; }
        
        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        #endregion



        public override void Execute()
        {
            // Snapshot of the account as it stands before the combat begins.
            CombatModel.StartingPlayerLevel = AccountDataModel.PlayerLevel;
            CombatModel.StartingPlayerXP = AccountDataModel.XP;

            // Without a CombatVO no formation bundles are queued, but customized actors, the stage
            // and the pre-cache list still are.
            if (CombatModel.CombatVO != null)
			{
				var playerFormation = CombatModel.CombatVO.PlayerTeam;
				AddFormationAssetBundles( playerFormation );

				List<WaveVO> waves = CombatModel.CombatVO.WavesVO;
				for( int i = 0; i < waves.Count; i++ )
				{
					AddFormationAssetBundles( waves[i].Formation );
				}
			}

            // Prepare customized actors
			List<HeroInfoVO> customizedActors = CombatModel.combatBehaviourConfiguration.customizedActors;
            if ( customizedActors != null && customizedActors.Count > 0 )
            {
                AddFormationAssetBundles( customizedActors );
            }

            // The stage ID comes from the combat configuration, and ResourcePathGenerator turns it
            // into the bundle path queued for the level.
            string stageVisualID = CombatModel.combatBehaviourConfiguration.StageVisualID;
            string bundle = ResourcePathGenerator.GetStageBundlePath( stageVisualID );

            LevelTransitionModel.AddBundleToLoad( bundle );
            LevelTransitionModel.AddResourceToPreCache( "Settings/AdviserSpeechBubbleSettings" );
            LevelTransitionModel.AddResourceToPreCache( "Settings/RatingSettings" );
            LevelTransitionModel.AddResourceToPreCache( "Settings/FormationSettings" );

            LevelTransitionModel.AddResourceToPreCache( "Prefabs/UserInterface/Widgets/CombatFeedbacks/CritDamageFeedbackText" );
            LevelTransitionModel.AddResourceToPreCache( "Prefabs/UserInterface/Widgets/CombatFeedbacks/LevelUpFeedbackText" );
            LevelTransitionModel.AddResourceToPreCache( "Prefabs/UserInterface/Widgets/CombatFeedbacks/StunnedFeedbackText" );
            LevelTransitionModel.AddResourceToPreCache( "Prefabs/UserInterface/Widgets/CombatFeedbacks/DamageFeedbackText" );
            LevelTransitionModel.AddResourceToPreCache( "Prefabs/UserInterface/Widgets/CombatFeedbacks/HealingFeedbackText" );
			LevelTransitionModel.AddResourceToPreCache( "Prefabs/UserInterface/Common/UIClickEffect" );

            LoadLevelSignal.Dispatch( "NewCombat" );
        }


        #region PRIVATE

        /// <summary>
        /// Walks all formationSize slots and skips empty ones, so a partly filled formation queues
        /// only the heroes it holds.
        /// </summary>
        private void AddFormationAssetBundles( FormationVO formation )
        {
            for( int i = 0; i < formation.formationSize; i++ )
            {
                ActorDataModel hero = formation.GetHero( i );

                if ( hero == null )
                    continue;

                AddToLoad( hero.CollectorID, hero.Stars );
            }
        }

        /// <summary>
        /// Each customized actor's HeroID and StarRating are used as the collector ID and star
        /// count for the lookup.
        /// </summary>
        private void AddFormationAssetBundles( List<HeroInfoVO> pCustomizedActor )
        {
            for ( int i = 0; i < pCustomizedActor.Count; i++ )
            {
                HeroInfoVO heroInfoVO = pCustomizedActor[i];
                AddToLoad( heroInfoVO.HeroID, heroInfoVO.StarRating );
            }
        }

        /// <summary>
        /// Queues the hero's own dependent bundles plus those of the skill in each of four slots. A
        /// slot for which GetSkillDescription returns null at this star rating adds nothing. For
        /// example, a hero with only a normal attack and Skill1 at its stars queues its own bundles
        /// plus those two skills' bundles.
        /// </summary>
        private void AddToLoad(string pCollectorsId, int pStarRating)
        {
            ESkillAssignment[] possibleSkillAssignments = new ESkillAssignment[]
            {
                ESkillAssignment.NormalAttack,
                ESkillAssignment.PassiveSkill,
                ESkillAssignment.Skill1,
                ESkillAssignment.Skill2
            };
            List<string> possibleDependencies = AssetBundleModel.GetAllDependantAssetBundlePathsByCollectorID( pCollectorsId );

            for( int i = 0; i < possibleSkillAssignments.Length; i++ )
            {
                SkillDescription skillDescription = 
                    SkillDatabase.GetSkillDescription( pCollectorsId, pStarRating, possibleSkillAssignments[i] );

                if( skillDescription != null )
                {
                    possibleDependencies.AddRange( 
                        AssetBundleModel.GetAllDependantAssetBundlePathsBySkillID( skillDescription.SkillId.ID ) );
                }
            }

            // The combined list goes to LevelTransitionModel in order, and a path that appears
            // twice is passed on twice.
            for( int i = 0; i < possibleDependencies.Count; i++ )
            {
                LevelTransitionModel.AddBundleToLoad( possibleDependencies[i] );
            }
        }

        #endregion
    }
}
