/*
 * Behavior-tree action that closes SHOP_DIALOG, the element OpenShopDialog shows, through the
 * injected UIManager and reports success.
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
    /// Closes the shop dialog.
    /// </summary>
    [TaskCategory("InfernalBot/UI/Close"), TaskDescription("Character Management Dialog")]
    public class CloseShopDialog : BaseInjectableAction
    {
         /// <summary>
         /// Injected UIManager; OnStart uses it directly, so injection must happen before the task
         /// starts.
         /// </summary>
         [Inject]
        public UIManager uiManager { get; set; }
        public override void OnStart()
        {
            base.OnStart();
              uiManager.Close(UiElementNames.SHOP_DIALOG);
            // Status becomes success right after Close, with no check of the dialog's state.
            currentStatus = TaskStatus.Success;
        }
    }
}
