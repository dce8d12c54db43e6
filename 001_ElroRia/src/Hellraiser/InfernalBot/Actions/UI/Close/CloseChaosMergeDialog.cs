/*
 * Closes the chaos merge dialog through UIManager by its generated element name and reports
 * Success at once, without waiting for the dialog to finish closing.
 */
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterface.Components;
using BehaviorDesigner.Runtime.Tasks;

namespace ElroRia.Hellraiser.InfernalBot.Actions.UI.Close
{
    //------------- Close Chaos Merge Dialog
    [TaskCategory("InfernalBot/UI/Close"), TaskDescription("Chaos Merge Dialog")]
    public class CloseChaosMergeDialog : BaseInjectableAction
    {
        [Inject] public UIManager uiManager { get; set; }

        public override void OnStart()
        {
            base.OnStart();
            uiManager.Close(UiElementNames.CHARACTER_CHAOS_MERGE_DIALOG);
            currentStatus = TaskStatus.Success;
        }
    }
}
