/*
 * Behavior-tree action that closes TEAM_MANAGEMENT_DIALOG, the element OpenTeamSetupDialog shows,
 * through the injected UIManager, then marks the task successful.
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
    /// Closes the team setup dialog.
    /// </summary>
    [TaskCategory("InfernalBot/UI/Close"), TaskDescription("Team Setup Dialog")]
    public class CloseTeamSetupDialog : BaseInjectableAction
    {
          /// <summary>
          /// Injected UIManager; OnStart relies on it being set.
          /// </summary>
          [Inject]
        public UIManager uiManager { get; set; }
        public override void OnStart()
        {
            base.OnStart();
                       // This is the same element name that CloseTeamManagementDialog closes, so
                       // either task dismisses the same dialog.
                       uiManager.Close(UiElementNames.TEAM_MANAGEMENT_DIALOG);
            currentStatus = TaskStatus.Success;
        }
    }
}
