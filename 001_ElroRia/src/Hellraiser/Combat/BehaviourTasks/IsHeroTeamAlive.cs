/*
 * Condition evaluated in OnUpdate on every tick it runs, succeeding while at least one hero is
 * alive and failing once the whole hero team is down.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.Models;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/Runtime")]
	[TaskDescription("Checks if the hero team is still alive")]
	public class IsHeroTeamAlive : BaseCombatConditional
	{
		[Inject]
		public CombatModel CombatModel { get; set; }

		public override TaskStatus OnUpdate()
		{
			return CombatModel.Heroes.AliveCount() > 0 ? TaskStatus.Success : TaskStatus.Failure;
		}
	}
}
