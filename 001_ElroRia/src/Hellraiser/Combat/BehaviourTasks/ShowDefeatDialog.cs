/*
 * Shows the defeat dialog for the current combat mode and succeeds in the same start, without
 * waiting for the dialog to close.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.DefeatDialog;
using ElroRia.RockyCore.UserInterface.Components;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/HUD")]
	[TaskDescription("Shows defeat dialog")]
	public class ShowDefeatDialog : BaseCombatAction
	{

		[Inject]
		public UIManager UIManager { get; set; }

		[Inject]
		public CombatModel CombatModel { get; set; }

		public override void OnStart()
		{
			base.OnStart();
			// The mode comes from the injected CombatModel, so the injection in OnAwake must
			// already have run.
			UIManager.Show(UiElementNames.DEFEAT_DIALOG, new DefeatPopupVO(CombatModel.Mode));
			currentStatus = TaskStatus.Success;
		}
	}
}
