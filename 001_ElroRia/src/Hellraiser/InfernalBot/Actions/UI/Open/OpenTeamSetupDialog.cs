/*
 * Behavior-tree action that shows TEAM_MANAGEMENT_DIALOG with a data object of fixed values and
 * reports success; CloseTeamManagementDialog and CloseTeamSetupDialog both close this element.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.InfernalBot.Actions.UI.Open;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using ElroRia.RockyCore.UserInterface.Components;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.TeamSelectionDialog;
using ElroRia.Hellraiser.General.Enums;

namespace ElroRia.Hellraiser.InfernalBot.Actions.UI.Open
{
    /// <summary>
    /// Opens the team setup dialog.
    /// </summary>
    [TaskCategory("InfernalBot/UI/Open"), TaskDescription("Team Setup Dialog")]
    public class OpenTeamSetupDialog : BaseInjectableAction
    {
        /// <summary>
        /// Injected UIManager; OnStart uses it without a null check.
        /// </summary>
        [Inject]
        public UIManager uiManager { get; set; }

        public override void OnStart()
        {
            base.OnStart();
            // The data object gets three nulls, a new empty actor list rather than null, an empty
            // string, the constant 1 and true.
            uiManager.Show(UiElementNames.TEAM_MANAGEMENT_DIALOG, new TeamManagementDialogVO(null, null, null, new List<ActorDataModel>(), string.Empty, 1, true), null);

            currentStatus = TaskStatus.Success;
        }

    }
}
