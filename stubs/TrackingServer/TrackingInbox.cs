// Stand-in for the tracking servers: no tracking backend is reached; the events sent to each
// tracker are kept in memory, in the order they were sent.
using System.Collections.Generic;

namespace TrackingServer
{
	public static class TrackingInbox
	{
		public static readonly List<KeyValuePair<object, object>> Received = new List<KeyValuePair<object, object>>();

		public static void Send(object pTracker, object pEvent)
		{
			Received.Add(new KeyValuePair<object, object>(pTracker, pEvent));
		}
	}
}
