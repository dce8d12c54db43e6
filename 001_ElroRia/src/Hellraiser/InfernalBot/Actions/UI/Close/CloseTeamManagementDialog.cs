/*
 * Behavior-tree action that closes TEAM_MANAGEMENT_DIALOG, the element OpenTeamSetupDialog shows,
 * and reports success; CloseTeamSetupDialog closes the same element.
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
    /// Closes the team management dialog.
    /// </summary>
    [TaskCategory("InfernalBot/UI/Close"), TaskDescription("Team Setup Dialog")]
    public class CloseTeamManagementDialog : BaseInjectableAction
    {
          /// <summary>
          /// Injected UIManager, used without a null check.
          /// </summary>
          [Inject]
        public UIManager uiManager { get; set; }
        public override void OnStart()
        {
            base.OnStart();
                       uiManager.Close(UiElementNames.TEAM_MANAGEMENT_DIALOG);
            // Reported as success whether or not the dialog was open when Close ran.
            currentStatus = TaskStatus.Success;
        }
    }
}
