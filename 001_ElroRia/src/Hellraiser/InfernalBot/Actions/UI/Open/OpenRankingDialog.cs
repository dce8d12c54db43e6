/*
 * Behavior-tree action that opens LEADERBOARD_DIALOG on the Infamy tab through the injected
 * UIManager and reports success; CloseRankingDialog closes the same element.
 */
using BehaviorDesigner.Runtime.Tasks;

using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.InfernalBot.Actions.UI.Open;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog;


namespace ElroRia.Hellraiser.InfernalBot.Actions.UI.Open
{
    /// <summary>
    /// Opens the ranking dialog.
    /// </summary>
    [TaskCategory("InfernalBot/UI/Open"), TaskDescription("Ranking Dialog")]
    public class OpenRankingDialog : BaseInjectableAction
    {
         /// <summary>
         /// Injected UIManager, used without a null check.
         /// </summary>
         [Inject]
        public UIManager uiManager { get; set; }
        public override void OnStart()
        {
            base.OnStart();
                  // The data object selects the ELeadboardTab.Infamy tab, so the bot lands on that
                  // tab on every run.
                  uiManager.Show(UiElementNames.LEADERBOARD_DIALOG, new LeaderboardDialogVO(ELeadboardTab.Infamy));
            currentStatus = TaskStatus.Success;
        }
    }
}
