using System;
using System.Buffers.Binary;
using System.Collections.Generic;

namespace Core.Net
{
	/// <summary>
	/// The LEBA framing described on IConnectionProtocol, over an ISocketConnection. The marker
	/// carries the command id; the data int counts itself and the payload. Both are big-endian.
	/// Update polls the connection, reports status changes through the events and queues every
	/// complete message that has arrived.
	/// </summary>
	public class LebaConnectionProtocol : IConnectionProtocol
	{
		private const int MARKER_SIZE = 4;
		private const int DATA_INT_SIZE = 4;
		private const int RECEIVE_BUFFER_SIZE = 4096;

		public event OnConnectedHandler OnConnectedHandler;
		public event OnDisconnectedHandler OnDisconnectedHandler;
		public event OnConnectionFailedHandler OnConnectionFailedHandler;
		public event OnUnsentMessagesHandler OnUnsentMessagesHandler;
		public event OnConnectionLostHandler OnConnectionLostHandler;

		private readonly ISocketConnection _connection;
		private readonly StateObject _receiveState = new StateObject(RECEIVE_BUFFER_SIZE);
		private readonly Queue<BinaryServerCommand> _receivedMessages = new Queue<BinaryServerCommand>();
		private NetworkStatus _lastStatus = NetworkStatus.DISCONNECTED;
		private bool _disconnectRequested;

		public LebaConnectionProtocol(ISocketConnection connection)
		{
			_connection = connection;
			_connection.OnDisconnectedHandler += CheckStatus;
		}

		public NetworkStatus Status
		{
			get { return _connection.Status; }
		}

		/// <summary>
		/// Bytes and messages left from an earlier connection are dropped.
		/// </summary>
		public void Connect(string protocol, string host, int port)
		{
			_disconnectRequested = false;
			_receiveState.Offset = 0;
			_receiveState.TotalBytesCount = 0;
			_receivedMessages.Clear();
			_connection.Connect(protocol, host, port);
			CheckStatus();
		}

		public void Disconnect(bool terminateWithoutMercy = false)
		{
			_disconnectRequested = true;
			_connection.Disconnect(terminateWithoutMercy);
			CheckStatus();
		}

		/// <summary>
		/// Without a connection the command is not sent but reported through OnUnsentMessagesHandler.
		/// The connection may take only a part per call; the rest follows until all is out or a call
		/// moves nothing.
		/// </summary>
		public void Send(BinaryServerCommand cmd)
		{
			if (Status != NetworkStatus.CONNECTED)
			{
				if (OnUnsentMessagesHandler != null)
				{
					OnUnsentMessagesHandler(new List<BinaryServerCommand> { cmd });
				}
				return;
			}

			byte[] data = Serialize(cmd);
			StateObject sendState = new StateObject(0) { Buffer = data, TotalBytesCount = data.Length };
			while (sendState.TotalBytesCount > 0)
			{
				sendState.LastBytesCount = 0;
				_connection.Send(sendState);
				if (sendState.LastBytesCount <= 0)
				{
					break;
				}
				sendState.Offset += sendState.LastBytesCount;
			}
		}

		/// <summary>
		/// While a connect is under way the connection finishes it itself; polling starts after.
		/// </summary>
		public void Update()
		{
			if (Status != NetworkStatus.CONNECTING)
			{
				_connection.PollConnection();
			}
			CheckStatus();

			if (Status != NetworkStatus.CONNECTED)
			{
				return;
			}

			do
			{
				_receiveState.Offset = _receiveState.TotalBytesCount;
				_receiveState.LastBytesCount = 0;
				_connection.Receive(_receiveState);
			}
			while (_receiveState.LastBytesCount > 0);

			ProcessRawData(_receiveState);
		}

		/// <summary>
		/// Null when no message is waiting.
		/// </summary>
		public BinaryServerCommand GetNextQueuedMessage()
		{
			return _receivedMessages.Count > 0 ? _receivedMessages.Dequeue() : null;
		}

		public byte[] Serialize(BinaryServerCommand message)
		{
			byte[] data = new byte[MARKER_SIZE + DATA_INT_SIZE + message.Payload.Length];
			BinaryPrimitives.WriteInt32BigEndian(new Span<byte>(data, 0, MARKER_SIZE), message.CommandID);
			BinaryPrimitives.WriteInt32BigEndian(new Span<byte>(data, MARKER_SIZE, DATA_INT_SIZE), DATA_INT_SIZE + message.Payload.Length);
			message.Payload.CopyTo(data, MARKER_SIZE + DATA_INT_SIZE);
			return data;
		}

		/// <summary>
		/// Reads one whole frame as Serialize writes it.
		/// </summary>
		public BinaryServerCommand deserialize(byte[] data)
		{
			int commandId = BinaryPrimitives.ReadInt32BigEndian(new ReadOnlySpan<byte>(data, 0, MARKER_SIZE));
			int payloadLength = BinaryPrimitives.ReadInt32BigEndian(new ReadOnlySpan<byte>(data, MARKER_SIZE, DATA_INT_SIZE)) - DATA_INT_SIZE;
			byte[] payload = new byte[payloadLength];
			Array.Copy(data, MARKER_SIZE + DATA_INT_SIZE, payload, 0, payloadLength);
			return new BinaryServerCommand(commandId, payload);
		}

		/// <summary>
		/// Queues every complete frame among the TotalBytesCount bytes held in state. An incomplete
		/// rest moves to the front of the buffer and waits for its remaining bytes.
		/// </summary>
		public StateObject ProcessRawData(StateObject state)
		{
			int position = 0;
			while (state.TotalBytesCount - position >= MARKER_SIZE + DATA_INT_SIZE)
			{
				int frameLength = MARKER_SIZE + BinaryPrimitives.ReadInt32BigEndian(new ReadOnlySpan<byte>(state.Buffer, position + MARKER_SIZE, DATA_INT_SIZE));
				if (state.TotalBytesCount - position < frameLength)
				{
					break;
				}

				byte[] frame = new byte[frameLength];
				Array.Copy(state.Buffer, position, frame, 0, frameLength);
				_receivedMessages.Enqueue(deserialize(frame));
				position += frameLength;
			}

			Array.Copy(state.Buffer, position, state.Buffer, 0, state.TotalBytesCount - position);
			state.TotalBytesCount -= position;
			state.Offset = state.TotalBytesCount;
			return state;
		}

		public void Dispose()
		{
			_connection.Dispose();
		}

		/// <summary>
		/// Reports a change of the connection's status: up is connected; down after the client's own
		/// Disconnect is disconnected, down while connecting is a failure, and any other down is a
		/// lost connection.
		/// </summary>
		private void CheckStatus()
		{
			NetworkStatus status = _connection.Status;
			if (status == _lastStatus)
			{
				return;
			}

			NetworkStatus previous = _lastStatus;
			_lastStatus = status;

			if (status == NetworkStatus.CONNECTED)
			{
				if (OnConnectedHandler != null) OnConnectedHandler();
			}
			else if (status == NetworkStatus.DISCONNECTED)
			{
				if (_disconnectRequested)
				{
					if (OnDisconnectedHandler != null) OnDisconnectedHandler();
				}
				else if (previous == NetworkStatus.CONNECTING)
				{
					if (OnConnectionFailedHandler != null) OnConnectionFailedHandler(_connection.ConnectionError);
				}
				else if (OnConnectionLostHandler != null)
				{
					OnConnectionLostHandler();
				}
			}
		}
	}
}
