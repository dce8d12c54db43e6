/*
 * Base for tasks that make an actor use one of its skills through a combat token. UseSkill looks
 * up the actor and its skill, builds the token with CreateToken, optionally listens for the
 * token's completion, and starts the skill if CanUseSkill allows it. When the token completes,
 * OnSkillComplete unsubscribes, clears the controller's debug token and hands the token to the
 * subclass's RetrieveToken, which sets the result. OnEnd drops the listener, so a token that
 * completes after the task has ended does not reach RetrieveToken.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Combat.Constants;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.SimpleLogger;
using ElroRia.Hellraiser.Combat.VOs;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/Runtime/Skills")]
	[TaskDescription("Use skill for actor")]
	public abstract class BaseUseSkill : BaseCombatAction
	{
		/// <summary>
		/// Global cooldown values passed to StartSkill; hero actors use the first, any other actor
		/// type the second.
		/// </summary>
		public SharedFloat heroesGlobalCooldown;
		public SharedFloat enemiesGlobalCooldown;

		/// <summary>
		/// Last skill resolved by UseSkill, kept for subclasses.
		/// </summary>
		protected Skill usedSkill;
		
		[Inject]
		public CombatModel CombatModel { get; set; }

		[Inject]
		public CombatFormulas CombatFormulas { get; set; }

		[Inject]
		public SkillDatabase SkillDatabase { get; set; }

		[Inject]
		public CombatCallbacks CombatCallbacks { get; set; }

		/// <summary>
		/// Token of the most recent UseSkill call; OnEnd uses it to detach the completion listener.
		/// </summary>
		protected CombatToken currentCombatToken;

		/// <summary>
		/// A missing skill fails the task. Else with pWaitForSkillCompletion, RetrieveToken decides the
		/// result; without it, no status is set here unless the actor cannot use the skill.
		/// </summary>
		protected void UseSkill(EActorType pActorType, EActionType pActionType, ESkillAssignment pSkillAssignment, int pSlotID, bool pWaitForSkillCompletion = true, System.Collections.Generic.List<int> pForcedTargets = null)
		{
			ActorController actor = CombatModel.GetActor(pActorType, pSlotID);

			SkillDescription skillDesc;

			if (actor.GetSkillDescription(pSkillAssignment, out skillDesc))
			{
				var skillAssignment = skillDesc.SkillAssignment;
				usedSkill = SkillDatabase.GetSkill(skillDesc);

				currentCombatToken = CreateToken(actor, skillAssignment, usedSkill.skillType, pActionType, pForcedTargets);
				NewCombatController.currentSkillDebugToken = currentCombatToken;

				if(pWaitForSkillCompletion)
				{
					// The listener is attached before StartSkill, so a completion raised while the
					// skill starts still reaches OnSkillComplete.
					currentCombatToken.OnComplete.AddListener(OnSkillComplete);
				}

				if(CanUseSkill(actor, skillAssignment))
				{
					float globalCooldown = pActorType == EActorType.Hero? heroesGlobalCooldown.Value : enemiesGlobalCooldown.Value;
					actor.StartSkill(usedSkill, currentCombatToken, combatController.combatCamera, globalCooldown, pSkillAssignment);
				}
				else
				{
					// A skill the actor may not use right now counts as success, so the tree moves
					// on instead of failing.
					currentStatus = TaskStatus.Success;
				}
			}
			else
			{
				// A missing skill logs and the task fails.
				LoggerUtil.LogError(LoggerTags.Combat, "Actor doesn't have the skill :: " + pSkillAssignment);
				currentStatus = TaskStatus.Failure;
			}
		}

		/// <summary>
		/// NormalAttack depends on auto-attack, Skill1 and Skill2 depend on skill use, and passives
		/// are always allowed; any other assignment logs and returns false.
		/// </summary>
		private bool CanUseSkill(ActorController pActor, ESkillAssignment pSkillAssignment)
		{
			switch (pSkillAssignment)
			{
				case ESkillAssignment.NormalAttack:
					return pActor.CanAutoAttack();
				case ESkillAssignment.Skill1:
				case ESkillAssignment.Skill2:
					return pActor.CanUseSkills();
				case ESkillAssignment.PassiveSkill:
				case ESkillAssignment.OverpowerPassive:
					return true;
				default:
					LoggerUtil.LogError(LoggerTags.Combat, "Invalid ESkillAssignment :: " + pSkillAssignment + " :: EquipmentSkills should be used by calling ActorController.StartEquipmentPassiveSkill");
					return false;
			}
		}

		protected CombatToken CreateToken(ActorController pActor, ESkillAssignment pSkillAssignment, ESkillType pSkillType, EActionType pActionType = EActionType.Standard, System.Collections.Generic.List<int> pForcedSlotTargets = null)
		{
			CombatToken combatToken = null;

			// Heroes and the current wave are passed in opposite order for heroes and for enemies,
			// so the token's two groups follow the acting actor's side; any other actor type logs
			// and yields null.
			switch (pActor.ActorType)
			{
				case EActorType.Hero:
					combatToken = new CombatToken(CombatFormulas, CombatModel.CombatCenterPosition, pActor, CombatModel.Heroes, CombatModel.CurrentWave, pActionType, pSkillAssignment, pSkillType, pForcedSlotTargets);
					break;
				case EActorType.Enemy:
					combatToken = new CombatToken(CombatFormulas, CombatModel.CombatCenterPosition, pActor, CombatModel.CurrentWave, CombatModel.Heroes, pActionType, pSkillAssignment, pSkillType, pForcedSlotTargets);
					break;
				default:
					LoggerUtil.LogError(LoggerTags.Combat, "Can't create Combat Token for actor with type " + pActor.ActorType);
					break;
			}

			return combatToken;
		}

		private void OnSkillComplete(CombatToken combatToken)
		{
			combatToken.OnComplete.RemoveListener(OnSkillComplete);
			NewCombatController.currentSkillDebugToken = null;
			RetrieveToken(combatToken);
		}

		protected abstract void RetrieveToken(CombatToken combatToken);

		public override void OnEnd()
		{
			base.OnEnd ();
			
			if(currentCombatToken != null)
			{
				currentCombatToken.OnComplete.RemoveListener(OnSkillComplete);
			}
		}
	}
}
