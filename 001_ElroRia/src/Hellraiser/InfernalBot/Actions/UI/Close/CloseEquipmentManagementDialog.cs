/*
 * Behavior-tree action that closes CHARACTER_EQUIPMENT_DIALOG, the element
 * OpenEquipmentManagementDialog shows, through the injected UIManager and reports success.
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
    /// Closes the equipment management dialog.
    /// </summary>
    [TaskCategory("InfernalBot/UI/Close"), TaskDescription("Equipment Management Dialog")]
    public class CloseEquipmentManagementDialog : BaseInjectableAction
    {
         /// <summary>
         /// Injected UIManager; OnStart dereferences it with no null check.
         /// </summary>
         [Inject]
        public UIManager uiManager { get; set; }
        public override void OnStart()
        {
            base.OnStart();
               uiManager.Close(UiElementNames.CHARACTER_EQUIPMENT_DIALOG);
            // Status is set to success unconditionally once Close returns, whether or not the
            // dialog was on screen.
            currentStatus = TaskStatus.Success;
        }
    }
}
