/*
 * Shared token names for the client connected and loaded dates.
 */
namespace ElroRia.Hellraiser.Tracking
{
	public class TrackingConst
	{
		public const string CLIENT_CONNECTED_DATE_TOKEN = "clientConnectedDateToken";
		public const string CLIENT_LOADED_DATE_TOKEN = "clientLoadDateToken";
	}
}
