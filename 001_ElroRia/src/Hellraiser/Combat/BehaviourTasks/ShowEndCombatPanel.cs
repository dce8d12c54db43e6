/*
 * Shows the end-combat panel with four visibility flags, for the stage title, energy and the two
 * currencies, then succeeds at once.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.Common;
using ElroRia.RockyCore.UserInterface.Components;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/HUD")]
	[TaskDescription("Shows panel with Stage name and player currency")]
	public class ShowEndCombatPanel : BaseCombatAction
	{
		/// <summary>
		/// All four default to true; the VO takes them in this declared order.
		/// </summary>
		public bool showStageTitle = true;
		public bool showEnergy = true;
		public bool showSoftCurrency = true;
		public bool showHardCurrency = true;

		[Inject]
		public UIManager UIManager { get; set; }

		public override void OnStart()
		{
			base.OnStart();

			var popupVo = new EndCombatPanelVO(showStageTitle, showEnergy, showSoftCurrency, showHardCurrency);
			UIManager.Show(UiElementNames.END_COMBAT_PANEL, popupVo);
			// Does not wait for the panel to appear.
			currentStatus = TaskStatus.Success;
		}
	}
}
