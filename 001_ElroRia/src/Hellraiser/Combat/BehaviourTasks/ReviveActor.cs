/*
 * Revives the actor named by a shared slot reference, looking it up among the heroes or the
 * current wave by its type. An unknown type or an empty slot logs an error and fails. An actor
 * that is still alive also fails, without logging, so success means a dead actor was revived.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.SimpleLogger;
using ElroRia.Hellraiser.Combat.VOs;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskDescription("Revives an specific actor")]
	[TaskCategory("Infernals/Combat/Runtime")]
	public class ReviveActor : BaseCombatAction
	{
		public SharedSlotTypeId actorToRevive;

		[Inject]
		public CombatModel CombatModel {get;set;}

		public override void OnStart()
		{
			base.OnStart ();

			SlotTypeId slotId = actorToRevive.Value;

			CombatWave wave;
			switch(slotId.Type)
			{
			case EActorType.Hero:
				wave = CombatModel.Heroes;
				break;
			case EActorType.Enemy:
				wave = CombatModel.CurrentWave;
				break;
			default:
				LoggerUtil.LogError(LoggerTags.Combat, "Invalid actor type :: " + slotId.Type);
				currentStatus = TaskStatus.Failure;
				return;
			}

			var actor = wave.GetActor(slotId.SlotID);

			if(actor == null)
			{
				LoggerUtil.LogError(LoggerTags.Combat, "Invalid actor slot :: " + slotId.SlotID);
				currentStatus = TaskStatus.Failure;
				return;
			}

			if(actor.IsDead)
			{
				actor.Revive();
				currentStatus = TaskStatus.Success;
			}
			else
			{
				currentStatus = TaskStatus.Failure;
			}
		}
	}
}
