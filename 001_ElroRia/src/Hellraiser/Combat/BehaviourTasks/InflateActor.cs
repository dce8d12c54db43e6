/*
 * Looks up the actor of the configured type in slot slorID and calls Inflate on its animation
 * controller, succeeding at once without waiting for any animation to finish.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/Runtime")]
	[TaskDescription("Set actor scale to 1")]
	public class InflateActor : BaseCombatAction
	{
		public EActorType actorType;
		public int slorID;

		[Inject]
		public CombatModel CombatModel {get;set;}

		public override void OnStart()
		{
			base.OnStart ();

			var actor = CombatModel.GetActor(actorType, slorID);
			actor.AnimController.Inflate();

			currentStatus = TaskStatus.Success;
		}
	}
}
