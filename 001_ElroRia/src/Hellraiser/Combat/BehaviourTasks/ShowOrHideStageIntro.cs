/*
 * Depending on show, either opens the stage intro for the current combat mode or closes it if it
 * is open. Both paths succeed in the same start.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.StageIntro;
using ElroRia.RockyCore.UserInterface.Components;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/HUD")]
	[TaskDescription("Show stage information")]
	public class ShowOrHideStageIntro : BaseCombatAction
	{
		public bool show;

		[Inject]
		public UIManager UIManager { get; set; }

		[Inject]
		public CombatModel CombatModel { get; set; }

		public override void OnStart()
		{
			base.OnStart();

			if (show)
			{
				UIManager.Show(UiElementNames.STAGE_INTRO, new StageIntroPopupVO(CombatModel.Mode));
			}
			else
			{
				var popup = UIManager.GetUIView<StageIntroPopup>(UiElementNames.STAGE_INTRO);
				// Closing is skipped when no intro view is found, so hiding when nothing is shown
				// still succeeds.
				if(popup)
				{
					popup.Close();
				}
			}

			currentStatus = TaskStatus.Success;
		}
	}
}
