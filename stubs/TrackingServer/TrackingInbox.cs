// Stand-in for the tracking servers: no tracking backend is reached; the events sent to each
// tracker are kept in memory, in the order they were sent, and a line for each goes to the console
// (with the step's name for a funnel event).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace TrackingServer
{
	public static class TrackingInbox
	{
		public static readonly List<KeyValuePair<object, object>> Received = new List<KeyValuePair<object, object>>();

		public static void Send(object pTracker, object pEvent)
		{
			Received.Add(new KeyValuePair<object, object>(pTracker, pEvent));
			PropertyInfo lStep = pEvent.GetType().GetProperty("Gamestate_name");
			Console.WriteLine("[tracking " + pTracker + "] " + pEvent.GetType().Name + (lStep != null ? " " + lStep.GetValue(pEvent) : string.Empty));
		}
	}
}
