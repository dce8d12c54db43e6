/*
 * Sends every actor in a formation to its slot's fight position and keeps the task running until
 * each one reports it is ready to fight. OnStart asks the subclass for the wave and the x
 * position. Move subscribes to each actor's ready event and starts its move. OnActorReadyFight
 * counts arrivals down to zero and then reports success.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskDescription("Base class to move actors to fight position")]
	[TaskCategory("Infernals/Combat/Runtime/Movement")]
	public abstract class BaseMoveActorsToFightPosition : BaseCombatAction
	{
		int actorsToMoveAmount;
		float formationPosition;
		CombatWave formation;

		[Inject]
		public FormationConfiguration formationConfiguration { get; set; }

		[Inject]
		public CombatCallbacks CombatCallbacks { get; set; }

		[Inject]
		public CombatModel CombatModel { get; set; }

		public override void OnStart()
		{
			base.OnStart ();

			Move(SetCombatWave(), SetFormationPosition());
		}

		public void Move(CombatWave formation, float formationPosition)
		{
			EFormationType formationType = formation.Type;

			actorsToMoveAmount = formation.Slots.Count;

			// An empty formation has nothing to wait for, so the task succeeds at once.
			if(actorsToMoveAmount <= 0)
			{
				currentStatus = TaskStatus.Success;
				return;
			}

			for(int i = 0; i < formation.Slots.Count; ++i)
			{
				SlotVO slot = formation.Slots[i];

				Vector3 targetPosition = formationConfiguration.GetFormationPosition(formationType, slot.SlotTypeId, formationPosition);
				// Subscribing before Move means a ready event raised during the move call is still
				// counted.
				slot.Actor.ActorEvents.OnReadyToFight += OnActorReadyFight;
				slot.Actor.Move (targetPosition);
			}
		} 		
	
		void OnActorReadyFight(ActorController pActorController)
		{
			pActorController.ActorEvents.OnReadyToFight -= OnActorReadyFight;
			--actorsToMoveAmount;

			if(actorsToMoveAmount <= 0)
			{
				currentStatus = TaskStatus.Success;
			}
		}		

		protected abstract float SetFormationPosition();

		protected abstract CombatWave SetCombatWave();
	}
}
