/*
 * Behavior-tree action that closes FIGHTING_PIT_DIALOG, the element OpenFightingPitDialog shows,
 * and completes successfully.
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
    /// Closes the fighting pit dialog.
    /// </summary>
    [TaskCategory("InfernalBot/UI/Close"), TaskDescription("Fighting Pit Dialog")]
    public class CloseFightingPitDialog : BaseInjectableAction
    {
         /// <summary>
         /// Injected UIManager, used without a null check when the task starts.
         /// </summary>
         [Inject]
        public UIManager uiManager { get; set; }
        public override void OnStart()
        {
            base.OnStart();
                  uiManager.Close(UiElementNames.FIGHTING_PIT_DIALOG);
            // Success does not depend on the dialog having been open; the status is set as soon as
            // Close returns.
            currentStatus = TaskStatus.Success;
        }
    }
}
