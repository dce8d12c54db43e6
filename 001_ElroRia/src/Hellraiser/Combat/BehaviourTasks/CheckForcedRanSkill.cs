/*
 * Condition that succeeds only when the last forced skill that ran matches the expected one by
 * actor type, slot and skill assignment.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.VOs;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/Runtime")]
	[TaskDescription("Check if the specific forced skill was performed")]
	public class CheckForcedRanSkill : BaseCombatConditional
	{
		public SharedSelectedSkillVO expectedForcedRanSkill;
		public SharedSelectedSkillVO lastForcedRanSkill;

		public override void OnStart()
		{
			base.OnStart ();

			SelectedSkillVO expected = expectedForcedRanSkill.Value;
			SelectedSkillVO lastRan = lastForcedRanSkill.Value;

			// A missing or invalidated last-run entry fails before any comparison, so a cleared
			// entry never counts as a match.
			if(lastRan == null || !lastRan.IsValid())
			{
				currentStatus = TaskStatus.Failure;
				return;
			}

			if(expected.actorType == lastRan.actorType && expected.slotID == lastRan.slotID && expected.skillAssignment == lastRan.skillAssignment)
			{
				currentStatus = TaskStatus.Success;
			}
			else
			{
				currentStatus = TaskStatus.Failure;
			}
		}
	}
}
