/*
 * Closes the blocking-area popup and succeeds in the same start, so the tree moves on without
 * waiting.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterface.Components;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/HUD")]
	[TaskDescription("Hide blocker")]
	public class HideBlocker : BaseCombatAction
	{
		[Inject]
		public UIManager UIManager { get; set; }

		public override void OnStart()
		{
			base.OnStart();
			UIManager.Close(UiElementNames.BLOCKING_AREA_POPUP);
			currentStatus = TaskStatus.Success;
		}
	}
}
