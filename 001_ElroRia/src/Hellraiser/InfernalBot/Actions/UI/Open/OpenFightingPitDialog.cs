/*
 * Behavior-tree action that shows FIGHTING_PIT_DIALOG with no data object and reports success;
 * CloseFightingPitDialog closes the same element.
 */
using BehaviorDesigner.Runtime.Tasks;

using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.InfernalBot.Actions.UI.Open;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;


namespace ElroRia.Hellraiser.InfernalBot.Actions.UI.Open
{
    /// <summary>
    /// Opens the fighting pit dialog.
    /// </summary>
    [TaskCategory("InfernalBot/UI/Open"), TaskDescription("Fighting Pit Dialog")]
    public class OpenFightingPitDialog : BaseInjectableAction
    {

        /// <summary>
        /// Injected UIManager, used directly in OnStart.
        /// </summary>
        [Inject]
        public UIManager uiManager { get; set; }
        public override void OnStart()
        {
            base.OnStart();
            // Show is called with only two arguments, and null is passed as the dialog data.
            uiManager.Show(UiElementNames.FIGHTING_PIT_DIALOG, null);
            currentStatus = TaskStatus.Success;
        }

    }
}
