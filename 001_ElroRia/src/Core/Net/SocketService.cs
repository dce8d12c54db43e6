using System;

namespace Core.Net
{
	/// <summary>
	/// The ISocketService over a connection protocol. OnFrameUpdate drives the protocol and hands
	/// every message that has arrived to OnMessageReceivedHandler, in order of arrival: to each receiver
	/// in the order they subscribed, until one marks it Handled.
	/// </summary>
	public class SocketService : ISocketService
	{
		public event OnConnectedHandler OnConnectedHandler;
		public event OnDisconnectedHandler OnDisconnectedHandler;
		public event OnConnectionFailedHandler OnConnectionFailedHandler;
		public event OnConnectionLostHandler OnConnectionLostHandler;
		public event OnUnsentMessagesHandler OnUnsentMessagesHandler;
		public event OnMessageReceivedHandler OnMessageReceivedHandler;

		private readonly IConnectionProtocol _protocol;

		public SocketService(IConnectionProtocol protocol)
		{
			_protocol = protocol;
			_protocol.OnConnectedHandler += () => { if (OnConnectedHandler != null) OnConnectedHandler(); };
			_protocol.OnDisconnectedHandler += () => { if (OnDisconnectedHandler != null) OnDisconnectedHandler(); };
			_protocol.OnConnectionFailedHandler += error => { if (OnConnectionFailedHandler != null) OnConnectionFailedHandler(error); };
			_protocol.OnConnectionLostHandler += () => { if (OnConnectionLostHandler != null) OnConnectionLostHandler(); };
			_protocol.OnUnsentMessagesHandler += messages => { if (OnUnsentMessagesHandler != null) OnUnsentMessagesHandler(messages); };
			OnFrameUpdate = FrameUpdate;
		}

		/// <summary>
		/// When ConnectionSettings.Reachability says there is no internet, no connect is tried and
		/// the attempt fails at once.
		/// </summary>
		public void Connect(string protocol, string host, int port)
		{
			if (ConnectionSettings.Reachability != null && !ConnectionSettings.Reachability.IsInternetReachable)
			{
				if (OnConnectionFailedHandler != null)
				{
					OnConnectionFailedHandler(new ConnectionError(SocketConnectionErrors.NOT_REACHABLE, "No internet connection"));
				}
				return;
			}

			_protocol.Connect(protocol, host, port);
		}

		public void Disconnect(bool terminateWithoutMercy = false)
		{
			_protocol.Disconnect(terminateWithoutMercy);
		}

		public void Send(BinaryServerCommand cmd)
		{
			_protocol.Send(cmd);
		}

		[Obsolete("use status instead")]
		public bool IsConnected
		{
			get { return status == NetworkStatus.CONNECTED; }
		}

		public NetworkStatus status
		{
			get { return _protocol.Status; }
		}

		public Action<float> OnFrameUpdate { get; private set; }

		private void FrameUpdate(float deltaTime)
		{
			_protocol.Update();

			BinaryServerCommand message;
			while ((message = _protocol.GetNextQueuedMessage()) != null)
			{
				if (OnMessageReceivedHandler != null)
				{
					foreach (OnMessageReceivedHandler receiver in OnMessageReceivedHandler.GetInvocationList())
					{
						if (!message.Handled) receiver(message);
					}
				}
			}
		}

		public void Dispose()
		{
			_protocol.Dispose();
		}
	}
}
