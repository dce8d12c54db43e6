/*
 * Places the current enemy wave in formation 5 units past the current waypoint's x; a waypoint at
 * x 10 gives a formation position of 15.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/Runtime/Movement")]
	[TaskDescription("Move enemies to fight position")]
	public class MoveEnemiesToFightPosition : BaseMoveActorsToFightPosition 
	{
		protected override float SetFormationPosition()
		{
			return CombatModel.CurrentWaypoint.x + 5f;
		}

		protected override CombatWave SetCombatWave()
		{
			return CombatModel.CurrentWave;
		}
	}
}
