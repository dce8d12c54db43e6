/*
 * Succeeds when the stored bool for key equals value and fails otherwise. The decision is made in
 * OnStart, so the first OnUpdate already returns the result.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/PlayerPrefs")]
	[TaskDescription("Returns true if the key is present in player prefs")]
	public class CheckPlayerPreference : BaseCombatConditional
	{
		public EPreferenceKey key;
		public bool value;

		public override void OnStart()
		{
			base.OnStart();

			IAccountPreferenceModel preferenceModel = Things.Get<IAccountPreferenceModel>();

			// For example, a key stored as false with value false gives Success. The check is
			// equality, not presence.
			if (preferenceModel.GetBool(key) == value)
            {
                currentStatus = TaskStatus.Success;
            }
            else
            {
                currentStatus = TaskStatus.Failure;
            }
		}
	}
}
