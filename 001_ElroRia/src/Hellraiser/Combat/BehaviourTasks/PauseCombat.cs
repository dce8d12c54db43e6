/*
 * Passes the configured flag to the combat time service, pausing combat when it is true and
 * resuming it when false, and succeeds at once.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.Services;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/Runtime")]
	[TaskDescription("Enable / Disable pause during the combat")]
	public class PauseCombat : BaseCombatAction
	{
		public bool enable;

		[Inject]
		public ICombatTimeService CombatTimeService { get; set; }

		public override void OnStart()
		{
			base.OnStart ();

			CombatTimeService.SetPaused(enable);

			currentStatus = TaskStatus.Success;
		}
	}
}
