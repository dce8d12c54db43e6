using System;
using System.Collections.Generic;
using Core.Net;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.MessageHandling.VOs;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.OfflineMode.Services
{
	/// <summary>
	/// The offline connection. It never opens a socket: each sent command goes, on the next frame
	/// update as a socket's replies do, to the fake reply registered under its id on the "responses"
	/// ServerCommandModel, and each reply comes back as a received message, through
	/// OnMessageReceivedHandler and the ServerResponseSignal that routes server replies to their
	/// commands.
	/// </summary>
	public class FakeServerConnectionService : ISocketService
	{
		public event OnConnectedHandler OnConnectedHandler;
		public event OnDisconnectedHandler OnDisconnectedHandler;
		public event OnConnectionFailedHandler OnConnectionFailedHandler;
		public event OnConnectionLostHandler OnConnectionLostHandler;
		public event OnUnsentMessagesHandler OnUnsentMessagesHandler;
		public event OnMessageReceivedHandler OnMessageReceivedHandler;

		/// <summary>
		/// The fake replies, keyed by the id of the command they answer.
		/// </summary>
		[Inject(ServerCommandModel.RESPONSES)]
		public ServerCommandModel FakeResponses { get; set; }

		[Inject]
		public ServerResponseSignal ServerResponseSignal { get; set; }

		[Inject]
		public TimeCallbacks TimeCallbacks { get; set; }

		/// <summary>
		/// The commands sent since the last frame update, in the order they were sent.
		/// </summary>
		private readonly Queue<BinaryServerCommand> sentCommands = new Queue<BinaryServerCommand>();

		public FakeServerConnectionService()
		{
			OnFrameUpdate = FrameUpdate;
		}

		/// <summary>
		/// No network module updates this connection, so the frame ticks drive it.
		/// </summary>
		[PostConstruct]
		public void ListenToFrames()
		{
			TimeCallbacks.UpdateEveryFrameCallback.AddListener(OnFrameUpdate);
		}

		/// <summary>
		/// Connects at once, whatever the address.
		/// </summary>
		public void Connect(string protocol, string host, int port)
		{
			status = NetworkStatus.CONNECTED;
			if (OnConnectedHandler != null)
			{
				OnConnectedHandler();
			}
		}

		public void Disconnect(bool terminateWithoutMercy = false)
		{
			status = NetworkStatus.DISCONNECTED;
			if (OnDisconnectedHandler != null)
			{
				OnDisconnectedHandler();
			}
		}

		/// <summary>
		/// Queues the command for the next frame update. Commands sent while disconnected are
		/// reported unsent.
		/// </summary>
		public void Send(BinaryServerCommand cmd)
		{
			if (status != NetworkStatus.CONNECTED)
			{
				if (OnUnsentMessagesHandler != null)
				{
					OnUnsentMessagesHandler(new List<BinaryServerCommand> { cmd });
				}
				return;
			}

			sentCommands.Enqueue(cmd);
		}

		/// <summary>
		/// Answers the commands sent before this frame; those their replies send wait for the next.
		/// </summary>
		private void FrameUpdate(float pDeltaTime)
		{
			for (int i = sentCommands.Count; i > 0; i--)
			{
				Answer(sentCommands.Dequeue());
			}
		}

		/// <summary>
		/// Hands the command to its fake reply. A zone selection has none: the connection itself
		/// acknowledges it under the same id.
		/// </summary>
		private void Answer(BinaryServerCommand cmd)
		{
			if (FakeResponses.HasSignal(cmd.CommandID))
			{
				FakeResponses.GetSignal(cmd.CommandID).Dispatch(new ServerMessageVO(cmd.CommandID, cmd.Payload));
			}
			else if (cmd.CommandID == (int)Net.Generated.Commands.SelectZone)
			{
				Receive(new BinaryServerCommand(cmd.CommandID, new byte[0]));
			}
			else
			{
				LoggerUtil.LogWarning(LoggerTags.PROTOBUFNET, "No fake response for command '" + cmd.CommandID + "'.");
			}
		}

		/// <summary>
		/// A reply from the fake server.
		/// </summary>
		public void Receive(BinaryServerCommand pMessage)
		{
			if (OnMessageReceivedHandler != null)
			{
				OnMessageReceivedHandler(pMessage);
			}
			ServerResponseSignal.Dispatch(new ServerMessageVO(pMessage.CommandID, pMessage.Payload));
		}

		[Obsolete("use status instead")]
		public bool IsConnected
		{
			get { return status == NetworkStatus.CONNECTED; }
		}

		public NetworkStatus status { get; private set; }

		public Action<float> OnFrameUpdate { get; private set; }

		public void Dispose()
		{
			status = NetworkStatus.DISCONNECTED;
		}
	}
}
