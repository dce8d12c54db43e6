/*
 * Tests Core's pieces apart from the game: finding modules through Modularity, a socket service
 * round trip, and a purchase attempt in the payment module. The constructor tears down Modularity
 * and the engine loop so each test builds its own. LoopbackConnection feeds the socket service its
 * own sent bytes back.
 */
using System;
using System.Collections.Generic;
using Core;
using Core.Net;
using Core.Payment;
using Core.Tracking;
using UnityEngine;
using Xunit;

namespace ElroRia.Tests
{
	[Collection("Engine")]
	public class CoreTests
	{
		/// <summary>
		/// Each test starts on a fresh Modularity, as after StartController's teardown.
		/// </summary>
		public CoreTests()
		{
			// DestroyImmediate rather than Destroy, since Destroy only takes effect at the end of
			// a frame.
			UnityEngine.Object.DestroyImmediate(Modularity.Instance);
			EngineLoop.Reset();
		}

		[Fact]
		public void ModuleInstalledThroughModularityIsFoundUnderItsNameUntilUninstalled()
		{
			bool lReady = false;
			Modularity.InstallModule<CoreTrackingModule>("GRAC");
			Modularity.AddOnReadyCallback(() => lReady = true);

			EngineLoop.RunFrame();

			Assert.True(lReady);
			Assert.True(Modularity.HasService<CoreTrackingModule>("GRAC"));
			// The module is registered under its name only: asked for without a name, the tracking
			// service is not found, while the named lookup returns it.
			Assert.False(Modularity.HasService<ITrackingService>());
			Assert.NotNull(Modularity.GetService<ITrackingService>("GRAC"));

			Modularity.UninstallModule<CoreTrackingModule>("GRAC");

			Assert.False(Modularity.HasService<CoreTrackingModule>("GRAC"));
			Assert.False(Modularity.HasService<ITrackingService>("GRAC"));
		}

		[Fact]
		public void CommandSentThroughTheSocketServiceComesBackAsTheSameCommand()
		{
			LoopbackConnection lConnection = new LoopbackConnection();
			SocketService lService = new SocketService(new LebaConnectionProtocol(lConnection));
			bool lConnected = false;
			List<BinaryServerCommand> lReceived = new List<BinaryServerCommand>();
			lService.OnConnectedHandler += () => lConnected = true;
			lService.OnMessageReceivedHandler += lReceived.Add;
			byte[] lPayload = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };

			lService.Connect("ws", "127.0.0.1", 9000);
			lService.OnFrameUpdate(0f);
			lService.Send(new BinaryServerCommand(42, lPayload));
			lService.OnFrameUpdate(0f);

			Assert.True(lConnected);
			// The 10-byte payload goes out as 18 bytes, so the protocol adds 8 bytes around it;
			// read back at most 5 at a time (5, 5, 5, 3), they still form exactly one command.
			Assert.Equal(18, lConnection.SentBytes);
			BinaryServerCommand lCommand = Assert.Single(lReceived);
			Assert.Equal(42, lCommand.CommandID);
			Assert.Equal(lPayload, lCommand.Payload);
		}

		[Fact]
		public void PurchaseInTheUnpaidStoreFails()
		{
			Modularity.MapService<ISocketService>(new SocketService(new LebaConnectionProtocol(new LoopbackConnection())));
			CorePaymentModule lModule = Modularity.InstallModule<CorePaymentModule>();
			lModule.SetNetworkSettings(new NetworkSettings());
			EngineLoop.RunFrame();
			IPaymentService lPayments = Modularity.GetService<IPaymentService>();
			PaymentErrorVO lError = null;
			lPayments.OnPurchaseFailed += e => lError = e;

			lPayments.BuyPackage(new GamePaymentPackage { ProductIdentifier = "gems_small" });

			// Checked with no frame run after BuyPackage, so the failure is reported during the
			// call.
			Assert.True(lError.ErrorCode < 0);
		}

		/// <summary>
		/// Connects at once and hands back what was sent, five bytes per receive, as an echoing
		/// server would.
		/// </summary>
		private class LoopbackConnection : ISocketConnection
		{
			private readonly Queue<byte> _echo = new Queue<byte>();

			public event OnDisconnectedHandler OnDisconnectedHandler;

			public ConnectionError ConnectionError { get; set; }

			public NetworkStatus Status { get; private set; }

			public int SentBytes { get; private set; }

			public void Connect(string protocol, string host, int port) { Status = NetworkStatus.CONNECTED; }

			public void Disconnect(bool terminateWithoutMercy = false) { Status = NetworkStatus.DISCONNECTED; }

			public void PollConnection() { }

			public void Send(StateObject sendState)
			{
				// Every pending byte is taken, so the send is reported whole and nothing stays
				// pending.
				for (int i = 0; i < sendState.TotalBytesCount; i++) _echo.Enqueue(sendState.Buffer[sendState.Offset + i]);
				sendState.LastBytesCount = sendState.TotalBytesCount;
				sendState.TotalBytesCount = 0;
				SentBytes += sendState.LastBytesCount;
			}

			public void Receive(StateObject receiveState)
			{
				// Hands out at most five queued bytes. If the buffer cannot hold them past Offset,
				// it grows to exactly Offset plus the count and keeps the bytes already in it:
				// with Offset 15, a 16-byte buffer and 3 bytes left, it becomes 18 bytes.
				int lCount = Math.Min(5, _echo.Count);
				if (receiveState.Buffer.Length < receiveState.Offset + lCount)
				{
					byte[] lBuffer = new byte[receiveState.Offset + lCount];
					receiveState.Buffer.CopyTo(lBuffer, 0);
					receiveState.Buffer = lBuffer;
				}
				for (int i = 0; i < lCount; i++) receiveState.Buffer[receiveState.Offset + i] = _echo.Dequeue();
				receiveState.LastBytesCount = lCount;
				receiveState.TotalBytesCount += lCount;
			}

			public void Dispose() { }
		}
	}
}
