// Stand-in for the device's local-notification service: nothing is shown; scheduled notifications
// are kept in memory by id, and only while notifications are enabled.
using System;
using System.Collections.Generic;

namespace PushNotifications
{
	public static class LocalNotifications
	{
		public static bool Enabled { get; set; }

		public static readonly Dictionary<int, KeyValuePair<DateTime, string>> Scheduled = new Dictionary<int, KeyValuePair<DateTime, string>>();

		public static void Schedule(int pId, DateTime pFireTimeUtc, string pTitle, string pMessage)
		{
			if (Enabled)
			{
				Scheduled[pId] = new KeyValuePair<DateTime, string>(pFireTimeUtc, pTitle + ": " + pMessage);
			}
		}

		public static void Cancel(int pId)
		{
			Scheduled.Remove(pId);
		}
	}
}
