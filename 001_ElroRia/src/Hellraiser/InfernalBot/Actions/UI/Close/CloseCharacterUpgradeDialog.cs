/*
 * Behavior-tree action that closes the UI element CHARACTER_FUSION_DIALOG, the same element
 * OpenCharacterUpgradeDialog shows, and then reports success.
 */
using BehaviorDesigner.Runtime.Tasks;

using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.InfernalBot.Actions.UI.Open;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;


namespace ElroRia.Hellraiser.InfernalBot.Actions.UI.Close
{
    /// <summary>
    /// Closes the character upgrade dialog.
    /// </summary>
    [TaskCategory("InfernalBot/UI/Close"), TaskDescription("Character Upgrade Dialog")]
    public class CloseCharacterUpgradeDialog : BaseInjectableAction
    {

        /// <summary>
        /// Injected dependency that OnStart uses directly, so it must be set before the task
        /// starts.
        /// </summary>
        [Inject]
        public UIManager uiManager { get; set; }
        public override void OnStart()
        {
            base.OnStart();
            uiManager.Close(UiElementNames.CHARACTER_FUSION_DIALOG);
            // Success is reported without checking whether the dialog was open.
            currentStatus = TaskStatus.Success;
        }
    }
}
