/*
 * Listens for fighting pit opponent updates and schedules a notification for when the tier
 * refreshes, but only once every listed opponent is defeated; otherwise it cancels.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog;
using UnityEngine;

namespace ElroRia.Hellraiser.Notifications.SubManagers
{
	public class FightingPitNewTierNotificationSubmanager : ABaseNotificationSubmanager
	{
		[Inject]
		public PvPCallbacks PvPCallbacks { get; set; }

		public override void Init(NotificationManager pManager, NotificationDefinition pNotification)
		{
			base.Init(pManager, pNotification);

			PvPCallbacks.UpdatePvPOpponentsSignal.AddListener(OnUpdatePvPOpponents);
		}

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

			// only schedule NewTier-Notification if Tier is complete 
			if (opponentsDefeated < vo.PvPOpponents.Count)
			{
				CancelNotification();
				return;
			}
			
			float minTierTime = vo.TierRefreshTimeLeft;

			// The delay is rounded up, so 3600.2 seconds left becomes 3601; an empty opponent list
			// also reaches this line, because zero defeated is not below a count of zero.
			ScheduleDelayedNotification(Mathf.CeilToInt(minTierTime));
		}
	}
}
