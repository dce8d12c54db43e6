/*
 * Switches from the home view to the adventure map, then opens a world if a quest guide step asks
 * for one. Execute does nothing unless both a HomeController and an AdventureModeController exist
 * in the loaded scene. After toggling them, it starts a coroutine in the quest-notification group.
 * That coroutine waits briefly, consumes the guide step and selects the requested
 * Normal-difficulty world if it is unlocked.
 */
using System.Collections;
using UnityEngine;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Home.Controllers;
using ElroRia.Hellraiser.Quests.Helpers;
using ElroRia.RockyCore.UserInterface.Components;
using strange.extensions.command.impl;

namespace ElroRia.Hellraiser.AdventureMode.Commands
{
    public class ShowAdventureModeCommand : Command
    {
        [Inject]
        public AdventureModeModel AdventureModeModel { get; set; }
        
        [Inject]
        public UIManager UIManager { get; set; }
        
        public override void Execute()
        {
            var homeController = Object.FindObjectOfType<HomeController>();
            var adventureModeController = Object.FindObjectOfType<AdventureModeController>();
            
            if (adventureModeController != null && homeController != null)
            {
                homeController.SetActive(false);
                adventureModeController.SetActive(true);
                // The coroutine is started via CoroutineHelper because a command is not a
                // MonoBehaviour and cannot run coroutines itself.
                CoroutineHelper.StartCoroutine(TryToOpenWorld(adventureModeController), ECoroutineGroup.QUEST_NOTIFICATIONS);
            }
        }

        private IEnumerator TryToOpenWorld(AdventureModeController adventureModeController)
        {
            // Waits 0.3 seconds of scaled game time before reading the quest step.
            yield return new WaitForSeconds(0.3f);
            
            int worldId = QuestGuideHelper.GetStepValue("goToStage_world");
            // A step value of -1 means no world was requested.
            bool isCanOpen = worldId != -1;
            if (isCanOpen)
            {
                // The step is cleared before the lock check, so a request for a locked world is
                // consumed without opening anything.
                QuestGuideHelper.ResetStep("goToStage_world");
                // World lookup always uses Normal difficulty, whatever difficulty the map
                // currently shows.
                var world = AdventureModeModel.GetWorldVO(EAdventureMapDifficulty.Normal, worldId);
                if (!world.IsLocked)
                {
                    adventureModeController.SelectWorld(worldId);
                }
            }
            
        }
    }
}
