/*
 * Places the hero team in formation at the current waypoint's x with no offset, 5 units short of
 * the position given to the enemy wave.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/Runtime/Movement")]
	[TaskDescription("Move heroes to fight position")]
	public class MoveHeroesToFightPosition : BaseMoveActorsToFightPosition 
	{
		protected override float SetFormationPosition()
		{
			return CombatModel.CurrentWaypoint.x;
		}

		protected override CombatWave SetCombatWave()
		{
			return CombatModel.Heroes;
		}
	}
}
