/*
 * Condition that resolves the actor owning the shared selected skill from its actor type and slot.
 * It then succeeds if that actor reports the skill's assignment as out of cooldown, and fails
 * otherwise.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskDescription("Check if skill is out of cooldown")]
	[TaskCategory("Infernals/Combat/Runtime/Skills")]
	public class CheckSkillCooldown : BaseCombatConditional
	{
		public SharedSelectedSkillVO selectedSkill;

		[Inject]
		public CombatModel CombatModel { get; set; }

		public override void OnStart()
		{
			base.OnStart ();

			var skillToCheck = selectedSkill.Value;
			var actor = CombatModel.GetActor(skillToCheck.actorType, skillToCheck.slotID);

			// Cooldown state is read from the actor, not from the selected skill value.
			var outOfCooldown = actor.IsSkillOutOfCooldown(skillToCheck.skillAssignment);

			if(outOfCooldown)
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
