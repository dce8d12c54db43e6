/*
 * Triggers an advisor message and keeps the task Running while it is shown. Entering pauses combat
 * time and sound effects; exiting resumes both and completes the task.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Advisor;
using ElroRia.Hellraiser.Advisor.Enums;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Sound.Controller;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/HUD")]
	[TaskDescription("Show Zoe's message to the player")]
	public class ShowTutorialPopover : BaseCombatAction
	{
		public EAdvisorTrigger advisorTrigger;

		[Inject]
		public ICombatTimeService CombatTimeService { get; set; }

		private AdviserManager adviserManager;

		public override void OnAwake()
		{
			base.OnAwake();
			// Resolved once at awake and reused for every start.
			adviserManager = Things.Get<AdviserManager>();
            }

		public override void OnStart()
		{
			base.OnStart();
			adviserManager.Trigger(advisorTrigger, OnAdvisorEnter, OnAdvisorExit);
		}

		private void OnAdvisorEnter()
		{
			CombatTimeService.SetPaused(true);
			SoundManager.Instance.PauseSFX(true);
		}

		private void OnAdvisorExit()
		{
			CombatTimeService.SetPaused(false);
			SoundManager.Instance.PauseSFX(false);
			// Success is set only on exit, so the tree waits here until the advisor closes.
			currentStatus = TaskStatus.Success;
		}
	}
}
