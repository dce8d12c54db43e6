/*
 * Shows a floating text effect of the configured feedback type on the actor named by the shared
 * selected skill, then succeeds at once.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskDescription("Show text feedback on actor action. e.g. Extra Attack, Retaliation")]
	[TaskCategory("Infernals/Combat/HUD")]
	public class ShowTextParticlePopup : BaseCombatAction
	{
		public EFeedbackEffectType feedbackEffectType;
		public SharedSelectedSkillVO selectedSkill;

		[Inject]
		public CombatModel CombatModel { get; set; }

		public override void OnStart()
		{
			base.OnStart();

			SelectedSkillVO selectedSkillVO = selectedSkill.Value;

			// Only actorType and slotID of the selected skill are used; the skill assignment is
			// ignored.
			var actor = CombatModel.GetActor(selectedSkillVO.actorType, selectedSkillVO.slotID);
			actor.ShowTextParticle(feedbackEffectType);
			currentStatus = TaskStatus.Success;
		}
	}
}
