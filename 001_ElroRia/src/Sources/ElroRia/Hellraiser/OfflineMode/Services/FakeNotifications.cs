/*
 * Stands in for the notification service when offline: the user settings object is created once
 * and returned on every read, while every enable, disable, schedule and cancel call does nothing.
 */
using Core.PushNotifications;

namespace Sources.ElroRia.Hellraiser.OfflineMode.Services
{
	/// <summary>
	/// The offline notification service: it keeps the user settings and schedules nothing.
	/// </summary>
	public class FakeNotifications : INotificationService
	{
		private readonly NotificationUserSettings _userSettings = new NotificationUserSettings();

		public NotificationUserSettings UserSettings
		{
			get { return _userSettings; }
		}

		public void Enable()
		{
		}

		public void Disable()
		{
		}

		public void ScheduleDelayedLocalNotification(string message, long secondsFromNow, string title, int badgeNumber, int id)
		{
		}

		public void ScheduleLocalNotification(string message, long utcSeconds, string title, int badgeNumber, int id)
		{
		}

		public void CancelLocalNotification(int id)
		{
		}
	}
}
