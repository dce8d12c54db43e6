/*
 * Invalidates the shared selected skill in place, so every reader of that shared value sees it as
 * invalid, and succeeds at once.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskDescription("Changes the skill into an Invalid state")]
	[TaskCategory("Infernals/Combat/Runtime")]
	public class InvalidadeSkill : BaseCombatAction
	{
		public SharedSelectedSkillVO selectedSkill;
	
		public override void OnStart()
		{
			base.OnStart ();

			selectedSkill.Value.Invalidate();

			currentStatus = TaskStatus.Success;
		}
	}
}
