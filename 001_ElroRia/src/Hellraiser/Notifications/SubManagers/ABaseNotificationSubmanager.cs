/*
 * Keeps the owning manager, the definition and the last scheduled absolute time for one trigger.
 * Subclasses then only decide when to schedule or cancel, and the manager can send that time again
 * after notifications are re-enabled.
 */
namespace ElroRia.Hellraiser.Notifications.SubManagers
{
	public abstract class ABaseNotificationSubmanager
	{
		private NotificationManager manager;
		/// <summary>
		/// Holds the Unix seconds of the last schedule; null means there is nothing to send again.
		/// </summary>
		private long? scheduledTime;
		protected NotificationDefinition notification;

		public virtual void Init(NotificationManager pManager, NotificationDefinition pNotification)
		{
			manager = pManager;
			notification = pNotification;
		}

		public void RescheduleLastNotification()
		{
			if (scheduledTime.HasValue)
			{
				manager.ScheduleLocalNotification(notification, scheduledTime.Value);
			}
		}

		protected void ScheduleDelayedNotification(long secondsFromNow)
		{
			ScheduleNotification(NotificationManager.GetUnixNowTimestamp() + secondsFromNow);
		}

		protected void ScheduleNotification(long timestamp)
		{
			scheduledTime = timestamp;
			manager.ScheduleLocalNotification(notification, timestamp);
		}

		protected void CancelNotification(bool keepLastTimeForScheduling = false)
		{
			manager.CancelLocalNotification(notification);
			
			if (!keepLastTimeForScheduling)
			{
				scheduledTime = null;
			}
		}
	}
}
