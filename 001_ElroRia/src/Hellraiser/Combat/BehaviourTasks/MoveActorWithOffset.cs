/*
 * Moves one actor by a fixed offset from where it stands and keeps the task running until that
 * actor raises its ready-to-fight event.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Combat.Models;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/Runtime/Movement")]
	[TaskDescription("Move actor to position with offset from his current one")]
	public class MoveActorWithOffset : BaseCombatAction
	{
		public EActorType actorType;
		public int slotID;
		public Vector3 movementOffset;

		[Inject]
		public CombatModel CombatModel {get;set;}

		public override void OnStart()
		{
			base.OnStart ();

			ActorController actor = CombatModel.GetActor(actorType, slotID);
			// The offset is relative: an actor at (3, 0, 0) with offset (-1, 0, 0) moves to (2, 0,
			// 0).
			Vector3 position = actor.CurrentPosition + movementOffset;
			actor.ActorEvents.OnReadyToFight+= OnActorReadyFight;
			actor.Move(position);
		}

		void OnActorReadyFight(ActorController pActor)
		{
			pActor.ActorEvents.OnReadyToFight -= OnActorReadyFight;
			currentStatus = TaskStatus.Success;
		}
	}
}
