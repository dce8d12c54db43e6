using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog;
using UnityEngine;

namespace ElroRia.Hellraiser.Notifications.SubManagers
{
	public class FightingPitTimeRunningOutNotificationSubmanager : ABaseNotificationSubmanager
	{
		[Inject]
		public PvPCallbacks PvPCallbacks { get; set; }

		public override void Init(NotificationManager pManager, NotificationDefinition pNotification)
		{
			base.Init(pManager, pNotification);

			PvPCallbacks.UpdatePvPOpponentsSignal.AddListener(OnUpdatePvPOpponents);
		}

		/// <summary>
		/// An empty opponent list always cancels, since at least one defeat is required.
		/// </summary>
		private void OnUpdatePvPOpponents(FightingPitDialogVO vo)
		{
			// count defeated opponents
			int opponentsDefeated = 0;
			for (int i = 0; i < vo.PvPOpponents.Count; i++)
			{
				var pvPOpponent = vo.PvPOpponents[i];
				
				if (pvPOpponent.defeated)
				{
					opponentsDefeated++;
				}
			}

			// only schedule TierRunningOut-Notification if at least one, but not all opponents are beaten
			if (!(0 < opponentsDefeated && opponentsDefeated < vo.PvPOpponents.Count))
			{
				CancelNotification();
				return;
			}

			// schedule notification for last 20 minutes of tier
			float minTierRefreshTime = Mathf.Min(vo.DailyTierRefreshTimeLeft, vo.TierRefreshTimeLeft);
			float time20MinutesBeforeTierRefresh = 20 * 60;

			if (minTierRefreshTime > time20MinutesBeforeTierRefresh)
			{
				ScheduleDelayedNotification(Mathf.CeilToInt(minTierRefreshTime - time20MinutesBeforeTierRefresh));
			}
			else
			{
				// don't schedule a notification if a tier refresh is due within 20 minutes
				CancelNotification();
			}
		}
	}
}
