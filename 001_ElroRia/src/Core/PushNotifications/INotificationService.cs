namespace Core.PushNotifications
{
	/// <summary>
	/// Local notifications of the device, identified by id; scheduling an id again replaces it.
	/// </summary>
	public interface INotificationService
	{
		NotificationUserSettings UserSettings { get; }

		void Enable();
		void Disable();
		void ScheduleDelayedLocalNotification(string message, long secondsFromNow, string title, int badgeNumber, int id);
		void ScheduleLocalNotification(string message, long utcSeconds, string title, int badgeNumber, int id);
		void CancelLocalNotification(int id);
	}
}
