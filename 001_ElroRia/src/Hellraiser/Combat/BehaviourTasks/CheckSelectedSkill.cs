/*
 * Condition that succeeds when the shared selected skill is assigned to Skill1 or Skill2 and fails
 * for every other assignment, such as the normal attack or a passive.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.Hellraiser.Combat.VOs;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskDescription("Check if selected skill is Interactable skill")]
	[TaskCategory("Infernals/Combat/Runtime/Skills")]
	public class CheckSelectedSkill : BaseCombatConditional
	{
		public SharedSelectedSkillVO selectedSkill;

		public override void OnStart ()
		{
			base.OnStart ();

			var skill = selectedSkill.Value;

			if(skill.skillAssignment == ESkillAssignment.Skill1 || skill.skillAssignment == ESkillAssignment.Skill2)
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
