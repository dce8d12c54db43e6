/*
 * Condition that asks the skills controller whether the configured side is in global cooldown and
 * inverts the answer: success means the side is free to act, and failure means it is still cooling
 * down.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/Runtime")]
	[TaskDescription("Check for Global Cooldown")]
	public class CheckGlobalCooldown : BaseCombatConditional
	{
		public EActorType actorType;

		[Inject]
		public CombatModel CombatModel { get; set; }

		public override void OnStart()
		{
			base.OnStart ();

			var isInGlobalCooldown = CombatModel.skillsController.IsInGlobalCooldown(actorType);

			if(isInGlobalCooldown)
			{
				currentStatus = TaskStatus.Failure;
			}
			else
			{
				currentStatus = TaskStatus.Success;
			}
		}
	}
}
