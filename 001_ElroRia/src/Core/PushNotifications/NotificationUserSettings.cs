/*
 * Holds the user's notification presentation flags; outside code can only read them and can change
 * them only all together, through Update.
 */
namespace Core.PushNotifications
{
	/// <summary>
	/// How notifications present themselves to the user.
	/// </summary>
	public class NotificationUserSettings
	{
		public bool Alert { get; private set; }
		public bool Vibrate { get; private set; }
		public bool Badge { get; private set; }
		public bool Sound { get; private set; }
		public bool AutoRegister { get; private set; }

		/// <summary>
		/// Replaces all five flags at once; until the first call every flag is false.
		/// </summary>
		public void Update(bool alert, bool vibrate, bool badge, bool sound, bool autoRegister)
		{
			Alert = alert;
			Vibrate = vibrate;
			Badge = badge;
			Sound = sound;
			AutoRegister = autoRegister;
		}
	}
}
