/*
 * Finds the actor that owns the selected skill and resolves the skill assigned to the chosen slot
 * into a skill definition. It then dispatches the skill's text id and the actor type to the skill
 * popup signal.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.Feedback.Commands;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.SkillSystem;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskDescription("Shows skill popup with skill name")]
	[TaskCategory("Infernals/Combat/HUD")]
	public class ShowSkillPopup : BaseCombatAction
	{
		public SharedSelectedSkillVO selectedSkill;

		[Inject]
		public CombatModel CombatModel { get; set; }

		[Inject]
		public SkillDatabase SkillDatabase { get; set; }

		[Inject]
		public SkillPopupSignal SkillPopupSignal { get; set; }

		public override void OnStart()
		{
			base.OnStart();

			// Read from the shared variable on each start, so the value set by earlier tree nodes
			// is used.
			SelectedSkillVO selectedSkillVO = selectedSkill.Value;

			var actor = CombatModel.GetActor(selectedSkillVO.actorType, selectedSkillVO.slotID);

			SkillDescription skillDescription;
			bool success = actor.GetSkillDescription(selectedSkillVO.skillAssignment, out skillDescription);
			// When the actor has no skill for the assignment, no popup is sent, but the task still
			// succeeds.
			if (success)
			{
				Skill skill = SkillDatabase.GetSkill(skillDescription);
				SkillPopupSignal.Dispatch(skill.textId, selectedSkillVO.actorType);
			}

			currentStatus = TaskStatus.Success;
		}
	}
}
