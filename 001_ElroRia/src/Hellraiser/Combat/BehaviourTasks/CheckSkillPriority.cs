/*
 * Succeeds when the shared actor type held in currentPriority equals the type set on this task,
 * and fails otherwise; it decides in OnStart.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskDescription("Evaluates skill priority")]
	[TaskCategory("Infernals/Combat/Runtime/Skills")]
	public class CheckSkillPriority : BaseCombatAction
	{
		public SharedEActorType currentPriority;
		public EActorType value;

		public override void OnStart()
		{
			base.OnStart ();

			currentStatus = currentPriority.Value == value ? TaskStatus.Success : TaskStatus.Failure;
		}
	}
}
