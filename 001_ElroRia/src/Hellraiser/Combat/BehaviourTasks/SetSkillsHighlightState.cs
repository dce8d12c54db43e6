/*
 * Sends the configured skill data array through the skill-button highlight signal and succeeds in
 * the same start.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.VOs;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/HUD")]
	[TaskDescription("Enable highlight on actors skills")]
	public class SetSkillsHighlightState : BaseCombatAction
	{
		/// <summary>
		/// Passed to the signal as it is; the task neither reads nor checks it.
		/// </summary>
		public ActorSkillsDataVO[] actorSkillsDataVo;

		[Inject]
		public CombatCallbacks CombatCallbacks { get; set; }

		public override void OnStart()
		{
			base.OnStart();
			CombatCallbacks.UpdateSkillButtonsHighlight.Dispatch(actorSkillsDataVo);
			currentStatus = TaskStatus.Success;
		}
	}
}
