using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.SkillSystem;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	/// <summary>
	/// The skills controller's auto selector picks a skill for actorType's side; the pick is written
	/// to the shared selectedSkill. Runs while the side has no skill to use (all cooling down).
	/// For the heroes, the skill the player picked in the skills view goes first; in a tree that sets
	/// autoSkillToggle, with the combat panel's auto-skill off it is the only one: the turn waits for it.
	/// </summary>
	[TaskCategory("Infernals/Combat/Runtime/Skills")]
	[TaskDescription("Auto select a skill for a side")]
	public class AutoSelectSkill : BaseCombatAction
	{
		public EActorType actorType;
		public SharedSelectedSkillVO selectedSkill;
		public bool autoSkillToggle;

		[Inject]
		public CombatModel CombatModel { get; set; }

		[Inject]
		public SkillDatabase SkillDatabase { get; set; }

		private bool selectorsSet;

		public override void OnAwake()
		{
			base.OnAwake();
			selectorsSet = false;
		}

		/// <summary>
		/// The selectors are set when the fight's first turn starts, once both sides are spawned: until
		/// then the combat panel's auto-skill toggle only stores the preference.
		/// </summary>
		public override void OnStart()
		{
			base.OnStart();
			if (!selectorsSet)
			{
				selectorsSet = true;
				CombatModel.skillsController.SetAutoSkillSelectors(new DefaultAutoSkillSelector(SkillDatabase), new DefaultAutoSkillSelector(SkillDatabase));
			}
		}

		public override TaskStatus OnUpdate()
		{
			TriggerSkillVO skill = actorType == EActorType.Hero
				? CombatModel.skillsController.playerSelectedSkill ?? (!autoSkillToggle || CombatModel.skillsController.isAutoSkillEnabled ? CombatModel.skillsController.AutoSelectHeroSkill() : null)
				: CombatModel.skillsController.AutoSelectEnemySkill();
			if (skill == null)
			{
				return TaskStatus.Running;
			}

			selectedSkill.Value.actorType = actorType;
			selectedSkill.Value.actionType = EActionType.Standard;
			selectedSkill.Value.skillAssignment = skill.SkillAssignment;
			selectedSkill.Value.slotID = skill.SlotID;
			selectedSkill.Value.forcedTargets.Clear();
			return TaskStatus.Success;
		}
	}
}
