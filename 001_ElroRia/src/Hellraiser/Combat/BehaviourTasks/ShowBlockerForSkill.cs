/*
 * Places a blocking-area popup around one skill button of the combat panel, found by the selected
 * skill's slot and assignment. The task succeeds even when the slot is outside the panel list and
 * no popup is shown.
 */
using Assets.ElroRia.Hellraiser.UserInterfaces.Popups.BlockingAreaPopup;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.ViewController;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Views;
using ElroRia.RockyCore.UserInterface.Components;
using strange.extensions.injector.api;
using UnityEngine;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/HUD")]
	[TaskDescription("Show blocker for a specific skill")]
	public class ShowBlockerForSkill : BaseCombatAction
	{
		public SelectedSkillVO selectedSkill;

		[Inject]
		public UIManager UIManager { get; set; }

		public override void OnStart()
		{
			base.OnStart();

			var combatBoard = UIManager.GetUIView<CombatPanel>(UiElementNames.COMBAT_PANEL);
			SkillsViewController skillsViewController = combatBoard.SkillViewController;
			// The slot index is checked against the panel count. For example, slotID 4 with 4
			// panels skips the popup.
			if (selectedSkill.slotID < skillsViewController.SkillsPanelViews.Count)
			{
				SkillPanel skillPanelView = skillsViewController.SkillsPanelViews[selectedSkill.slotID];
				Transform buttonTransform = skillPanelView.GetButtonTransform(selectedSkill.skillAssignment);
				Vector2 buttonSize = skillPanelView.GetButtonSize(selectedSkill.skillAssignment);

				// The area is the button size grown by 20 units on each axis, so 100x40 becomes
				// 120x60.
				UIManager.Show(UiElementNames.BLOCKING_AREA_POPUP, new BlockingAreaPopupVO(buttonTransform, buttonSize + new Vector2(20f, 20f)));
			}
			
			currentStatus = TaskStatus.Success;
		}
	}
}
