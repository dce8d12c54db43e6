/*
 * Behavior-tree action that shows SHOP_DIALOG with a data object built from two fixed integers and
 * reports success; CloseShopDialog closes the same element.
 */
using BehaviorDesigner.Runtime.Tasks;

using ElroRia.Hellraiser.InfernalBot.Actions.UI.Open;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;


namespace ElroRia.Hellraiser.InfernalBot.Actions.UI.Open
{
    /// <summary>
    /// Opens the shop dialog.
    /// </summary>
    [TaskCategory("InfernalBot/UI/Open"), TaskDescription("Shop Dialog")]
    public class OpenShopDialog : BaseInjectableAction
    {
         /// <summary>
         /// Injected UIManager, used directly by OnStart.
         /// </summary>
         [Inject]
        public UIManager uiManager { get; set; }
        public override void OnStart()
        {
            base.OnStart();
                  // Both constructor values are constants, so every run opens the shop with the
                  // same settings.
                  uiManager.Show(UiElementNames.SHOP_DIALOG,new ShopDialogVO(7,0));
            currentStatus = TaskStatus.Success;
        }
    }
}
