/*
 * Shows the end-of-combat buttons panel, passing the victory result and five show flags set on the
 * task, then succeeds at once.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.Common;
using ElroRia.RockyCore.UserInterface.Components;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/HUD")]
	[TaskDescription("Shows end combat buttons")]
	public class ShowEndCombatButtons : BaseCombatAction
	{
		/// <summary>
		/// Each flag defaults to true; the panel receives them in this order, after the victory
		/// flag.
		/// </summary>
		public bool canShowHomeButton = true;
		public bool canShowMapButton = true;
		public bool canShowReplayButton = true;
		public bool canShowFightingPitButton = true;
		public bool canShowNextStageButton = true;

		[Inject]
		public UIManager UIManager { get; set; }

		[Inject]
		public CombatModel CombatModel { get; set; }

		public override void OnStart()
		{
			base.OnStart();

			// IsVictory is read when the task starts, so it must be set by the time this node
			// runs.
			var popupVo = new CombatEndButtonsPanelVO(CombatModel.IsVictory, canShowHomeButton, canShowMapButton, canShowReplayButton, canShowFightingPitButton, canShowNextStageButton);
			UIManager.Show(UiElementNames.COMBAT_END_BUTTONS_PANEL, popupVo);
			currentStatus = TaskStatus.Success;
		}
	}
}
