using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Combat.VOs;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	/// <summary>
	/// The actor of the shared selectedSkill uses it; the task succeeds when the skill completes.
	/// </summary>
	[TaskCategory("Infernals/Combat/Runtime/Skills")]
	[TaskDescription("Use the selected skill")]
	public class UseSkill : BaseUseSkill
	{
		public SharedSelectedSkillVO selectedSkill;

		public override void OnStart()
		{
			base.OnStart();

			SelectedSkillVO skill = selectedSkill.Value;
			UseSkill(skill.actorType, skill.actionType, skill.skillAssignment, skill.slotID, true, skill.forcedTargets);
		}

		protected override void RetrieveToken(CombatToken combatToken)
		{
			currentStatus = TaskStatus.Success;
		}
	}
}
