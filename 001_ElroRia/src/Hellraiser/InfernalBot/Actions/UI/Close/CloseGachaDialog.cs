/*
 * Behavior-tree action that closes GACHA_DIALOG, the element OpenGachaDialog shows, via the
 * injected UIManager and marks the task successful.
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
    /// Closes the gacha dialog.
    /// </summary>
    [TaskCategory("InfernalBot/UI/Close"), TaskDescription("Gacha Dialog")]
    public class CloseGachaDialog : BaseInjectableAction
    {
         /// <summary>
         /// Injected UIManager; it must be set before OnStart, which uses it directly.
         /// </summary>
         [Inject]
        public UIManager uiManager { get; set; }
        public override void OnStart()
        {
            base.OnStart();
               uiManager.Close(UiElementNames.GACHA_DIALOG);
            // Reported as success regardless of the dialog's prior state.
            currentStatus = TaskStatus.Success;
        }
    }
}
