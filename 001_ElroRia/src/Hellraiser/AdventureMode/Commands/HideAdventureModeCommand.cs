/*
 * Switches from the adventure mode screen back to the home screen by finding both controllers in
 * the scene.
 */
using strange.extensions.command.impl;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.Home.Controllers;
using ElroRia.RockyCore.UserInterface.Components;
using UnityEngine;

namespace ElroRia.Hellraiser.AdventureMode.Commands
{
    public class HideAdventureModeSignal : strange.extensions.signal.impl.Signal { }

    public class HideAdventureModeCommand : Command
    {
        [Inject]
        public UIManager UIManager { get; set; }

        public override void Execute()
        {
            HomeController homeController = MonoBehaviour.FindObjectOfType<HomeController>();
            AdventureModeController adventureModeController = MonoBehaviour.FindObjectOfType<AdventureModeController>();
            // If either controller is missing, neither is touched, so the screens are never left
            // half switched. Home is activated before adventure mode is deactivated.
            if (adventureModeController != null && homeController != null)
            {
                homeController.SetActive(true);
                adventureModeController.SetActive(false);
            }
        }
    }
}
