using System.Collections.Generic;

namespace Core.Net
{
	public delegate void OnConnectedHandler();

	/// <summary>
	/// The connection was closed on the client's own request.
	/// </summary>
	public delegate void OnDisconnectedHandler();

	public delegate void OnConnectionFailedHandler(ConnectionError error);

	/// <summary>
	/// An established connection was closed without the client asking for it.
	/// </summary>
	public delegate void OnConnectionLostHandler();

	/// <summary>
	/// Commands that were handed to Send while no connection was up; they were not sent.
	/// </summary>
	public delegate void OnUnsentMessagesHandler(List<BinaryServerCommand> messages);

	public delegate void OnMessageReceivedHandler(BinaryServerCommand message);
}
