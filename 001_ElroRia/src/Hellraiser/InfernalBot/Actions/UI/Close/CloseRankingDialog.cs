/*
 * Behavior-tree action that closes LEADERBOARD_DIALOG, the element OpenRankingDialog opens on its
 * Infamy tab, and then reports success.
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
    /// Closes the ranking dialog.
    /// </summary>
    [TaskCategory("InfernalBot/UI/Close"), TaskDescription("Ranking Dialog")]
    public class CloseRankingDialog : BaseInjectableAction
    {
         /// <summary>
         /// Injected UIManager, dereferenced in OnStart without a null check.
         /// </summary>
         [Inject]
        public UIManager uiManager { get; set; }
        public override void OnStart()
        {
            base.OnStart();
               uiManager.Close(UiElementNames.LEADERBOARD_DIALOG);
            // Success is set unconditionally after the Close call, whatever the dialog's prior
            // state.
            currentStatus = TaskStatus.Success;
        }
    }
}
