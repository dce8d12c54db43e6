// Stand-in for the ad-attribution SDK: nothing is sent; the user id and the tracked events are
// kept in memory.
using System.Collections.Generic;

namespace Nanigans
{
	public static class NanigansSdk
	{
		public static string UserId { get; private set; }

		public static readonly List<string> TrackedEvents = new List<string>();

		public static void SetUserId(string pUserId)
		{
			UserId = pUserId;
		}

		public static void TrackEvent(string pType, string pName, string pValue)
		{
			TrackedEvents.Add(pType + ":" + pName + ":" + pValue);
		}
	}
}
