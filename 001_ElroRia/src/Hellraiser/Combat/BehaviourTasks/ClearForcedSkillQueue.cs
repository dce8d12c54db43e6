/*
 * Empties the shared list of forced skills and then succeeds. Each entry is invalidated first, so
 * any other holder of the same objects sees them as invalid.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.VOs;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskDescription("Clear all the forced enqueued skills")]
	[TaskCategory("Infernals/Combat/Runtime/Skills")]
	public class ClearForcedSkillQueue : BaseCombatAction
	{
		public SharedListSelectedSkillVO selectedSkills;

		public override void OnStart ()
		{
			base.OnStart ();

			var skills = selectedSkills.Value;

			for(int i = 0; i < skills.Count; ++i)
			{
				var currentSkill = skills[i];
				currentSkill.Invalidate();
			}

			skills.Clear();

			currentStatus = TaskStatus.Success;
		}
	}
}
