/*
 * Condition evaluated in OnUpdate on every tick it runs, succeeding while the current wave has at
 * least one living actor and failing once none are left.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.Models;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskDescription("Checks if the enemy team is alive")]
	[TaskCategory("Infernals/Combat/Runtime")]
	public class IsEnemyTeamAlive : BaseCombatConditional
	{
		[Inject]
		public CombatModel CombatModel { get; set; }

		public override TaskStatus OnUpdate()
		{
			return CombatModel.CurrentWave.AliveCount() > 0 ? TaskStatus.Success : TaskStatus.Failure;
		}
	}
}
