using System;

namespace Core.Net
{
	/// <summary>
	/// Socket service provides tools to connect to and disconnect from server.
	/// Events are called on succesful connection, connection failure, disconnecting and unsent messages.
	/// Received and sent messages are binary representations held by SendState and ReceiveState.
	/// <remarks>
    /// Service uses protocol defined in IConnectionProtocol (Use Server should define the protocol used)
	/// </remarks>
	/// </summary>
	public interface ISocketService : IDisposable
	{
		event OnConnectedHandler OnConnectedHandler;
		event OnDisconnectedHandler OnDisconnectedHandler;
		event OnConnectionFailedHandler OnConnectionFailedHandler;
		event OnConnectionLostHandler OnConnectionLostHandler;
		event OnUnsentMessagesHandler OnUnsentMessagesHandler;
		event OnMessageReceivedHandler OnMessageReceivedHandler;

		void Connect(string protocol, string host, int port);
		void Disconnect(bool terminateWithoutMercy = false);
		void Send(BinaryServerCommand cmd);

        /// <summary>
        /// Marked obsolete, so callers compiled against IsConnected get a warning pointing to
        /// status.
        /// </summary>
        [Obsolete("use status instead")]
		bool IsConnected { get; }
        /// <summary>
        /// Spelled lowercase, unlike Status on the protocol and socket interfaces; implementations
        /// must match this name.
        /// </summary>
        NetworkStatus status { get; }

        Action<float> OnFrameUpdate { get; }
	}
}
