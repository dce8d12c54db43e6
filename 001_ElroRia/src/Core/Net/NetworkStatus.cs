/*
 * Connection state; LebaConnectionProtocol raises its events when this changes.
 */
namespace Core.Net
{
	public enum NetworkStatus
	{
		DISCONNECTED,
		CONNECTING,
		CONNECTED
	}
}
