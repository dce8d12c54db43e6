/*
 * Behavior-tree action that shows CHARACTER_MANAGEMENT_DIALOG through the injected UIManager and
 * sets success as soon as Show returns.
 */
using BehaviorDesigner.Runtime.Tasks;

using ElroRia.Hellraiser.InfernalBot.Actions.UI.Open;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;

using UnityEngine;

namespace ElroRia.Hellraiser.InfernalBot.Actions.UI.Open
{
    /// <summary>
    /// Opens the character management dialog.
    /// </summary>
    [TaskCategory("InfernalBot/UI/Open"), TaskDescription("Character Management Dialog")]
    public class OpenCharacterManagementDialog : BaseInjectableAction
    {

        /// <summary>
        /// Injected UIManager; OnStart uses it without a null check.
        /// </summary>
        [Inject]
        public UIManager uiManager { get; set; }

        public override void OnStart()
        {
            base.OnStart();
            // The dialog data object gets null as its only constructor argument, and null is also
            // passed as Show's third argument.
            uiManager.Show(UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO(null), null);
            currentStatus = TaskStatus.Success;
        }

    }
}
