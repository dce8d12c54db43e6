/*
 * Behavior-tree action that, when started, has the injected UIManager close the character
 * management dialog by its UI element name and then marks itself successful.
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
    /// Closes the character management dialog.
    /// </summary>
    [TaskCategory("InfernalBot/UI/Close"), TaskDescription("Character Management Dialog")]
    public class CloseCharacterManagementDialog : BaseInjectableAction
    {

        /// <summary>
        /// Set through the [Inject] attribute; OnStart calls it without a null check, so injection
        /// must already have happened.
        /// </summary>
        [Inject]
        public UIManager uiManager { get; set; }
        public override void OnStart()
        {
            base.OnStart();
            uiManager.Close(UiElementNames.CHARACTER_MANAGEMENT_DIALOG);
            currentStatus = TaskStatus.Success;
        }
    }
}
