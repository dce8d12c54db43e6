/*
 * A modifier is a composite command whose queue mixes effects and plain commands. Init, called
 * with the skill's data, tags the ID with the skill ID, marks the modifier active, takes an icon
 * from the data if none was assigned, initializes the effects and runs the plain commands at once.
 * Apply stores the target, applies the effects that accept it, runs the plain commands again, and
 * subscribes one charge handler to the actor event chosen by consumeOnEvent; Cancel removes that
 * handler. Each time that event fires, every effect ticks and then onChargeConsumed runs.
 */
using System;
using QuabeTo.CommandSystem.Attributes;
using QuabeTo.CommandSystem.Commands;
using QuabeTo.CommandSystem.DataProviders;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.SkillSystem.Commands;
using UnityEngine;
using strange.extensions.signal.impl;
using ElroRia.Hellraiser.SkillSystem.Effects;
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.SkillSystem
{
	/// <summary>
	/// Base modifiers. 
	/// A modifier has to consist of effects , with start , update , end.
	/// </summary>
	public abstract class BaseModifier : CompositeCommand
	{
		/// <summary>
		/// Starts as a fresh GUID for each instance. Init prepends the skill ID, so skill "fire"
		/// yields "fire_&lt;guid&gt;", and each further Init call prepends it again.
		/// </summary>
		public string ID = Guid.NewGuid().ToString();
		public EModifierType type;
		public bool showIcon = true;
		protected ActorController actorController;
		public ActorController owner;

		/// <summary>
		/// Picks the one actor event that Apply subscribes to and Cancel unsubscribes from.
		/// Changing it between the two calls makes Cancel try to remove the handler from a
		/// different event.
		/// </summary>
		public EConsumableEvents consumeOnEvent;
		[NodeConnection]
		public IGameCommand onChargeConsumed;
		[NodeConnection]
		public IGameCommand onRemoved;

		[ExternalAsset]
		public Sprite icon;

		public Signal<BaseModifier> OnCountChanged = new Signal<BaseModifier>();


		protected BaseModifier()
		{
		}

        public bool IsActive { get; set; }

		public void Init(IDataProvider data)
		{
			SkillID skillID = data.Get<SkillID>();
			ID = skillID.ID+"_"+ID;

			IsActive = true;

			// An icon assigned on the asset takes precedence over a Sprite in the data.
			if (icon == null && data.Has<Sprite>())
			{
				icon = data.Get<Sprite>();
			}
			for (int i = 0; i < commandQueue.Count; i++)
			{
				IGameCommand command = commandQueue[i];
				if(command is BaseEffect)
				{
					((BaseEffect)command).Init(data);
				}
				else
				{
					// Plain commands are not initialized; they get the init data and execute at
					// once.
					command.data = data;
					command.Execute();
				}

			}
		}

		public virtual void Apply(ActorController pTarget)
		{
			// Stored so that charge ticks and Cancel act on the same target.
			actorController = pTarget;
			for (int i = 0; i < commandQueue.Count; i++)
			{
				IGameCommand command = commandQueue[i];
				if(command is BaseEffect)
				{
					var effect = command as BaseEffect;
					// Effects that refuse the target are skipped without affecting the others.
					if (effect.CanApply(actorController))
						effect.Apply(actorController);
					continue;
				}
				else
				{
					command.data = data;
					command.Execute();
				}			
			}

			// For a value not listed here nothing is subscribed, so no event ever consumes a
			// charge.
			switch (consumeOnEvent)
			{
				case EConsumableEvents.OnBeforeAutoAttack:
				actorController.ActorEvents.OnBeforeTurn += OnTurnStart;
				break;
				case EConsumableEvents.OnAfterAutoAttack:
				actorController.ActorEvents.OnAfterTurn += OnTurnEnd;
				break;
				case EConsumableEvents.OnAfterInteractableSkill:
				actorController.ActorEvents.OnAfterSkill += OnAfterSkill;
				break;	
				case EConsumableEvents.OnTakeDamage:
				actorController.ActorEvents.OnTakeDamage += OnTakeDamage;
				break;
				case EConsumableEvents.OnDeath:
				actorController.ActorEvents.OnDeath += OnActorDeath;
				break;
				case EConsumableEvents.OnRevive:
				actorController.ActorEvents.OnRevive += OnCharacterRevive;
				break;
				case EConsumableEvents.OnSurvivor:
				actorController.ActorEvents.OnSurvivor += OnActorSurvived;
				break;
				case EConsumableEvents.OnEnemyDeath:
				actorController.ActorEvents.OnEnemyDeath += OnEnemyDeath;
				break;
				case EConsumableEvents.OnAllyDeath:
				actorController.ActorEvents.OnAllyDeath += OnAllyDeath;
				break;
				case EConsumableEvents.OnReviveChanceRollPassed:
				actorController.ActorEvents.OnReviveChancePassed += OnReviveChancePassed;
				break;

				default:

				break;
			}
		}
		public override void Cancel()
		{
			// If Apply never set a target, Cancel does nothing, and base.Cancel is not called
			// either.
			if(actorController != null)
			{
				switch (consumeOnEvent)
				{
					case EConsumableEvents.OnBeforeAutoAttack:
					actorController.ActorEvents.OnBeforeTurn -= OnTurnStart;
					break;
					case EConsumableEvents.OnAfterAutoAttack:
					actorController.ActorEvents.OnAfterTurn -= OnTurnEnd;
					break;
					case EConsumableEvents.OnAfterInteractableSkill:
					actorController.ActorEvents.OnAfterSkill -= OnAfterSkill;
					break;	
					case EConsumableEvents.OnTakeDamage:
					actorController.ActorEvents.OnTakeDamage -= OnTakeDamage;
					break;
					case EConsumableEvents.OnDeath:
					actorController.ActorEvents.OnDeath -= OnActorDeath;
					break;
					case EConsumableEvents.OnRevive:
					actorController.ActorEvents.OnRevive -= OnCharacterRevive;
					break;
					case EConsumableEvents.OnSurvivor:
					actorController.ActorEvents.OnSurvivor -= OnActorSurvived;
					break;
					case EConsumableEvents.OnEnemyDeath:
					actorController.ActorEvents.OnEnemyDeath -= OnEnemyDeath;
					break;
					case EConsumableEvents.OnAllyDeath:
					actorController.ActorEvents.OnAllyDeath -= OnAllyDeath;
					break;
					case EConsumableEvents.OnReviveChanceRollPassed:
					actorController.ActorEvents.OnReviveChancePassed -= OnReviveChancePassed;
					break;
					default:
					break;
				}
				base.Cancel();
			}
		}

		public void OnCharacterRevive(ActorController actor)
		{
			ConsumeCharge();
		}
		private void OnTurnStart()
		{
			ConsumeCharge();
		}

		private void OnActorDeath(ActorController pDeadbody,ActorController pKiller)
		{
			ConsumeCharge();
		}

		private void OnAllyDeath()
		{
			ConsumeCharge();
		}

		private void OnReviveChancePassed(ActorController actor)
		{

			ConsumeCharge();
		}

		private void OnEnemyDeath()
		{
			ConsumeCharge();
		}

		private void OnActorSurvived()
		{
			ConsumeCharge();
		}

		private void OnTakeDamage()
		{
			ConsumeCharge();
		}

		private void OnTurnEnd()
		{
			ConsumeCharge();
		}
		private void OnAfterSkill(ActorController pActorController,ESkillAssignment pSkillAssignment)
		{
			// Only the first two skill slots consume a charge; other assignments have no effect.
			if(pSkillAssignment == ESkillAssignment.Skill1 || pSkillAssignment == ESkillAssignment.Skill2)
			{
				ConsumeCharge();
			}
		}

		protected virtual void ConsumeCharge()
		{
			// Effects tick in queue order against the stored target before onChargeConsumed runs.
			for(int i = 0; i<commandQueue.Count;i++)
			{
				IGameCommand command = commandQueue[i];
				if(command is BaseEffect)
				{
					((BaseEffect)command).ProccessTick(actorController);
				}
			}
			if(onChargeConsumed!= null)
			{
				onChargeConsumed.data = data;
				onChargeConsumed.Execute();
			}
		}

		public virtual bool CanApply(ActorController actor)
		{
			// Returns true when any effect accepts the actor or onChargeConsumed is set. A queue
			// of only plain commands with no onChargeConsumed yields false.
			bool hasEffect = false;
			for(int i = 0; i < commandQueue.Count; i++)
			{
				var command = commandQueue[i];
				if(command is BaseEffect)
				{
					if((command as BaseEffect).CanApply(actor))
					{
						hasEffect = true;
					}
				}
			}
			if(onChargeConsumed!=null)
			{
				hasEffect = true;
			}
			return hasEffect;
		}

	}
}
