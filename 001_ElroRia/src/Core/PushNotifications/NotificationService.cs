using System;
using PushNotifications;

namespace Core.PushNotifications
{
	/// <summary>
	/// Schedules on the device's local notifications; times are UTC.
	/// </summary>
	public class NotificationService : INotificationService
	{
		private readonly NotificationUserSettings _userSettings = new NotificationUserSettings();

		public NotificationUserSettings UserSettings
		{
			get { return _userSettings; }
		}

		public void Enable()
		{
			LocalNotifications.Enabled = true;
		}

		/// <summary>
		/// Notifications scheduled so far stay until they are cancelled.
		/// </summary>
		public void Disable()
		{
			LocalNotifications.Enabled = false;
		}

		public void ScheduleDelayedLocalNotification(string message, long secondsFromNow, string title, int badgeNumber, int id)
		{
			LocalNotifications.Schedule(id, DateTime.UtcNow.AddSeconds(secondsFromNow), title, message);
		}

		public void ScheduleLocalNotification(string message, long utcSeconds, string title, int badgeNumber, int id)
		{
			LocalNotifications.Schedule(id, DateTimeOffset.FromUnixTimeSeconds(utcSeconds).UtcDateTime, title, message);
		}

		public void CancelLocalNotification(int id)
		{
			LocalNotifications.Cancel(id);
		}
	}
}
