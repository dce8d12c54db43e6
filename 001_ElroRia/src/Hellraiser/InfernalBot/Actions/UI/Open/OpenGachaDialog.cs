/*
 * Behavior-tree action that shows GACHA_DIALOG without any data object and marks the task
 * successful once Show returns; CloseGachaDialog closes the same element.
 */
using BehaviorDesigner.Runtime.Tasks;

using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.InfernalBot.Actions.UI.Open;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.FusionDialogs;
using ElroRia.RockyCore.UserInterface.Components;

using UnityEngine.EventSystems;

namespace ElroRia.Hellraiser.InfernalBot.Actions.UI.Open
{
    /// <summary>
    /// Opens the gacha dialog.
    /// </summary>
   [TaskCategory("InfernalBot/UI/Open"), TaskDescription("Gacha Dialog")]
    public class OpenGachaDialog : BaseInjectableAction
    {
        /// <summary>
        /// Injected UIManager; OnStart relies on it being set.
        /// </summary>
        [Inject]
        public UIManager uiManager { get; set; }
        [Inject]
        public HeroesInventoryModel HeroesInventoryModel { get; set; }

        public override void OnStart()
        {
            base.OnStart();
          

            // Null is passed as the dialog data, and success is set immediately after the call.
            uiManager.Show(UiElementNames.GACHA_DIALOG, null);
            currentStatus = TaskStatus.Success;
        }
    }
}
