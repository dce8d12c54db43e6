/*
 * Runs a combat scene around a Behavior Designer tree. Initialize finds the CombatCamera, loads
 * the tree configured in CombatModel, takes the tree's shared retaliation and extra-attack lists,
 * subscribes to scene-exit and actor-spawn callbacks, then starts the tree. Each spawned actor
 * gets death and revive handlers. A death drops queued actions led by the dead actor, turns off
 * the permanent stat modifiers it applied, and fires death events that may queue retaliations
 * against the killer. A revive turns those modifiers back on. Exiting unsubscribes, stops the tree
 * and tracking, and kills combat coroutines and tweens.
 */
using System.Globalization;
using System.Threading;
using BehaviorDesigner.Runtime;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Camera.Controllers;
using ElroRia.Hellraiser.Combat.Constants;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.Hellraiser.Tracking;
using UnityEngine;

namespace ElroRia.Hellraiser.Combat.Controllers
{
    public class NewCombatController : ASceneController
    {
        public static CombatToken
            currentSkillDebugToken;

        /// <summary>
        /// Its ExternalBehavior is replaced in Initialize by the combat behaviour from CombatModel,
        /// and the shared list variables are read from it only after that assignment.
        /// </summary>
        [SerializeField, Header("Behaviour")] private BehaviorTree behaviourTree;

        /// <summary>
        /// The combat camera is anchored to this transform; InitWaypoints moves it relative to the
        /// spawn point.
        /// </summary>
        [Header("Camera Setup")] public Transform cameraTrackingPoint;

        [Inject] public ICombatTimeService CombatTimeService { get; set; }

        [Inject] public CombatCallbacks CombatCallbacks { get; set; }

        [Inject] public CombatModel CombatModel { get; set; }

        [Inject] public CombatFormulas CombatFormulas { get; set; }

        /// <summary>
        /// Shared variables of the behaviour tree. The controller adds to and removes from their
        /// Value lists, and the tree reads those lists. The "as" casts leave these null if the
        /// variable is missing or has another type.
        /// </summary>
        SharedRetaliationGroupVOList retaliationList;
        SharedExtraAttackGroupVOList extraAttackList;

        private CombatCamera _combatCamera;

        public CombatCamera combatCamera => _combatCamera;

        public override void Initialize()
        {
            base.Initialize();

            // The scene must hold an active CombatCamera, because SetAnchor is called on the
            // result with no null check.
            _combatCamera = FindObjectOfType<CombatCamera>();
            _combatCamera.SetAnchor(cameraTrackingPoint);

            // This must run before GetVariable so the shared lists come from the combat behaviour
            // rather than from the tree's previous one.
            behaviourTree.ExternalBehavior = CombatModel.combatBehaviourConfiguration.combatBehaviour;

            retaliationList =
                behaviourTree.GetVariable("retaliationGroupList") as SharedRetaliationGroupVOList;
            extraAttackList =
                behaviourTree.GetVariable("extraAttackGroupList") as SharedExtraAttackGroupVOList;

            // Both listeners are removed again in OnWillExitCombatScene.
            CombatCallbacks.WillExitCombatScene.AddListener(OnWillExitCombatScene);
            CombatCallbacks.ActorSpawnedCallback.AddListener(RegisterActorListeners);

            // Combat starts last, so the listeners and shared lists are in place before the tree
            // runs.
            StartCombat();
        }

        private void OnWillExitCombatScene()
        {
            CombatCallbacks.WillExitCombatScene.RemoveListener(OnWillExitCombatScene);
            CombatCallbacks.ActorSpawnedCallback.RemoveListener(RegisterActorListeners);

            // Passing false stops the tree rather than pausing it.
            behaviourTree.DisableBehavior(false);
            switch (CombatModel.Mode)
            {
                case ECombatMode.PVE:
                    // The tracking keys match the ones started in StartCombat for the same mode.
                    Things.Get<TrackingManager>().StopPerformanceTracking("PVE_COMBAT"); 
                    break;
                case ECombatMode.PVP:
                    Things.Get<TrackingManager>().StopPerformanceTracking("PVP_COMBAT");
                    break;
            }
            CombatModel.HasCombatEnded = true;
            CombatTimeService.ResetTimeScale();

            // Combat-group coroutines and tweens are stopped so none of them keep running after
            // the scene is left.
            CoroutineHelper.StopAll(ECoroutineGroup.COMBAT);
            DOTweenHelper.KillAll(ETweenGroup.Combat);
        }

        private void StartCombat()
        {
            var trackingManager = Things.Get<TrackingManager>();
            switch (CombatModel.Mode)
            {
                case ECombatMode.PVE:
                    trackingManager.StopTrackingLoadingAfterFrames("PVE_COMBAT", 3);
                    trackingManager.StartPerformanceTracking("PVE_COMBAT");        
                    break;
                case ECombatMode.PVP:
                    trackingManager.StopTrackingLoadingAfterFrames("PVP_COMBAT", 3);
                    trackingManager.StartPerformanceTracking("PVP_COMBAT");     
                    break;
            }
            // CurrentRealTime restarts and the time scale is normalised before the tree is
            // enabled.
            CombatTimeService.ResetCurrentRealTime();
            CombatTimeService.ResetTimeScale();

            // The thread culture is en-US only while EnableBehavior runs and is restored
            // afterwards. Any culture-sensitive number parsing or formatting during tree start-up
            // therefore uses en-US rules, such as '.' as the decimal separator.
            CultureInfo oldCultureInfo = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
            behaviourTree.EnableBehavior();
            Thread.CurrentThread.CurrentCulture = oldCultureInfo;

            CombatModel.HasCombatStarted = true;
            CombatModel.HasCombatEnded = false;
        }

        /// <summary>
        /// For a spawn point at (10, 0, 5), the tracking point moves to (12.5, 0, 5). The camera is
        /// then updated at once, before the model builds its waypoints.
        /// </summary>
        public void InitWaypoints(Transform spawnPoint, Transform waypointParent)
        {
            cameraTrackingPoint.position = new Vector3(spawnPoint.position.x + 2.5f, spawnPoint.position.y,
                spawnPoint.position.z);
            _combatCamera.ForceInstantUpdate();
            CombatModel.InitWaypoints(spawnPoint, waypointParent);
        }

        /// <summary>
        /// Handlers are added on every call, so an actor registered twice receives each event
        /// twice.
        /// </summary>
        public void RegisterActorListeners(ActorController actor)
        {
            actor.ActorEvents.OnDeath += OnActorDied;
            actor.ActorEvents.OnRevive += OnActorRevived;
        }

        private void OnActorDied(ActorController pDeadBody, ActorController pKiller)
        {
            // The key pairs slot and actor type, the same form stored as Attacker in queued
            // retaliation and extra-attack groups.
            var deadBodySlot = new SlotTypeId(pDeadBody.SlotID, pDeadBody.ActorType);
            RemoveActorFromRetaliation(deadBodySlot);
            RemoveActorFromExtraAttack(deadBodySlot);

            // Every hero and every monster in the current wave drops permanent modifiers sourced
            // from the dead actor. OnActorRevived re-enables them.
            for (int i = 0; i < CombatModel.Heroes.Slots.Count; i++)
            {
                var slotedHero = CombatModel.Heroes.Slots[i];
                slotedHero.Actor.StatsModifierController.DisablePermanentByActor(pDeadBody);
            }

            for (int j = 0; j < CombatModel.CurrentWave.Slots.Count; j++)
            {
                var slotedMonster = CombatModel.CurrentWave.Slots[j];
                slotedMonster.Actor.StatsModifierController.DisablePermanentByActor(pDeadBody);
            }

            TriggerDeathEventOnAllies(pDeadBody, pKiller);
        }

        private void OnActorRevived(ActorController pActorController)
        {
            for (int i = 0; i < CombatModel.Heroes.Slots.Count; i++)
            {
                var slotedHero = CombatModel.Heroes.Slots[i];
                slotedHero.Actor.StatsModifierController.EnablePermanentByActor(pActorController);
            }

            for (int j = 0; j < CombatModel.CurrentWave.Slots.Count; j++)
            {
                var slotedMonster = CombatModel.CurrentWave.Slots[j];
                slotedMonster.Actor.StatsModifierController.EnablePermanentByActor(pActorController);
            }
        }

        private void TriggerDeathEventOnAllies(ActorController deadBody, ActorController killer)
        {
            // If a hero dies, every non-null actor in the current wave gets the enemy-death event;
            // if a monster dies, the heroes get it.
            var targets = deadBody.ActorType == EActorType.Hero
                ? CombatModel.CurrentWave.GetAllActors()
                : CombatModel.Heroes.GetAllActors();
            for (int i = 0; i < targets.Length; i++)
            {
                if (targets[i] != null)
                {
                    targets[i].ActorEvents.TriggerEnemyDeathEvent();
                }
            }

            var allies = deadBody.ActorType == EActorType.Hero
                ? CombatModel.Heroes.GetAllActors()
                : CombatModel.CurrentWave.GetAllActors();

            foreach (var ally in allies)
            {
                // The dead actor is excluded from its own side's ally-death event and from
                // retaliating.
                if (ally != null && ally != deadBody)
                {
                    ally.ActorEvents.TriggerAllyDeathEvent();
                    // With no killer, no chance is rolled. Otherwise each surviving ally rolls its
                    // own AllyRetaliateChance, so several allies can queue separate retaliations
                    // against the same killer, with the killer as Attacker and the ally as
                    // Defender.
                    if (killer != null && CombatFormulas.RollChance(ally, EStatType.AllyRetaliateChance))
                    {
                        RetaliationGroupVO retaliatonGroup = new RetaliationGroupVO();
                        retaliatonGroup.Attacker = new SlotTypeId(killer.SlotID, killer.ActorType);
                        retaliatonGroup.Defender = new SlotTypeId(ally.SlotID, ally.ActorType);
                        retaliatonGroup.actionType = EActionType.Retaliation;
                        retaliationList.Value.Add(retaliatonGroup);
                    }
                }
            }
        }

        /// <summary>
        /// The list is walked backwards so RemoveAt does not shift entries not yet checked. Only
        /// Attacker is compared, so groups where the actor is Defender stay queued.
        /// </summary>
        void RemoveActorFromRetaliation(SlotTypeId pActor)
        {
            for (int i = retaliationList.Value.Count - 1; i >= 0; i--)
            {
                var groupVo = retaliationList.Value[i];
                if (groupVo.Attacker == pActor)
                {
                    retaliationList.Value.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Same backward removal by Attacker, for extra-attack groups.
        /// </summary>
        void RemoveActorFromExtraAttack(SlotTypeId pActor)
        {
            for (int i = extraAttackList.Value.Count - 1; i >= 0; i--)
            {
                var groupVo = extraAttackList.Value[i];
                if (groupVo.Attacker == pActor)
                {
                    extraAttackList.Value.RemoveAt(i);
                }
            }
            
        }
    }
}
