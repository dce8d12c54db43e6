/*
 * Behavior Designer action that reports one client funnel step to TrackingManager and succeeds in
 * the same call.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Tracking;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskDescription ("Tracks the specified client funnel game state name.")]
	[TaskCategory("Infernals/Tracking")]
	public class TrackClientFunnelAction : BaseCombatAction
	{
		/// <summary>
		/// Step to report, chosen per task instance.
		/// </summary>
		public EClientFunnelStep gameStateName;

		public override void OnStart ()
		{
			base.OnStart();

			Things.Get<TrackingManager> ().TrackClientFunnel (gameStateName);

			currentStatus = TaskStatus.Success;
		}
	}
}
