/*
 * Drives the client's socket service against an in-process game server over a WebSocket, and
 * checks that an account can register and then log in only with its own password. The test starts
 * the server, puts a SocketPump behaviour and a WebSocketTestConnection on one host object under
 * the service, and pumps engine frames through RunUntil until each reply arrives. Every reply is
 * appended to one list in arrival order. Each step waits for the list to reach the next count and
 * then reads that index through Reply, which checks the command id and deserializes the payload.
 * The connection holds at most one received message at a time: PollConnection fetches it and
 * Receive hands it over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using Core.Net;
using ElroRia.Hellraiser.Net.Enums;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Utils;
using UnityEngine;
using WebGL.Plugins.WebSocket;
using Xunit;
using Login = ElroRia.Hellraiser.Net.Generated.Account.Login;
using Register = ElroRia.Hellraiser.Net.Generated.Account.Register;

namespace ElroRia.Tests
{
	public class GameServerTests
	{
		/// <summary>
		/// The client's socket service and framing, on the engine's frames, against the server
		/// stand-in at the local server's address: the zone is selected, an account registered, and
		/// a login with a wrong password refused while the right one is let in.
		/// </summary>
		[Fact]
		public void RegisteredAccountLogsInOnlyWithItsPassword()
		{
			// The engine loop is reset before the host object below is created; RunUntil later
			// advances this loop's frames.
			EngineLoop.Reset();
			GameServer.Server lServer = new GameServer.Server();
			// Start is given port 0, and the connect below reads the port back from lServer.Port
			// rather than taking it from the local server setting.
			lServer.Start(0);
			GameObject lHost = new GameObject("Network");
			// The connection runs its connect coroutine on the SocketPump component, and that same
			// pump drives the service every frame, so both have to sit on one host object.
			SocketService lService = new SocketService(new LebaConnectionProtocol(new WebSocketTestConnection(lHost.AddComponent<SocketPump>())));
			// Until Service is set, SocketPump.Update skips the service entirely.
			lHost.GetComponent<SocketPump>().Service = lService;
			List<BinaryServerCommand> lReceived = new List<BinaryServerCommand>();
			// Replies are kept in arrival order, and each later step reads the list by its
			// expected count.
			lService.OnMessageReceivedHandler += lReceived.Add;
			try
			{
				// Protocol and host come from the client's local server entry; the port is the
				// test server's.
				lService.Connect(Servers.LOCAL_SERVER.Protocol.ToString(), Servers.LOCAL_SERVER.Host, lServer.Port);
				RunUntil(() => lService.status == NetworkStatus.CONNECTED);

				// The zone is sent as the raw ASCII bytes of its name rather than as a serialized
				// message; only the reply's command id is checked.
				lService.Send(new BinaryServerCommand((int)Commands.SelectZone, Encoding.ASCII.GetBytes(Servers.LOCAL_SERVER.Zone)));
				RunUntil(() => lReceived.Count == 1);
				Assert.Equal((int)Commands.SelectZone, lReceived[0].CommandID);

				Register.Request lRegister = new Register.Request { mail = "guest@guest.example", name = "Guest", password = "secret", accountHash = 77 };
				// SendProtoNetMessageVO packs the request under its command id into a
				// BinaryServerCommand; Reply reverses this with GameSerializer.
				lService.Send(new SendProtoNetMessageVO(Commands.Register, lRegister).CreateBinaryCommand());
				RunUntil(() => lReceived.Count == 2);
				Register.Response lRegistered = Reply<Register.Response>(lReceived[1], Commands.Register);
				Assert.Equal(ErrorCodes.OK, lRegistered.error);
				Assert.Equal("guest@guest.example", lRegistered.mail);
				Assert.Equal(77, lRegistered.accountHash);

				// Same mail and account hash as the registration, but the wrong password: the
				// reply must carry INVALID_PASSWORD and no account data.
				Login.Request lLogin = new Login.Request { mail = "guest@guest.example", password = "wrong", accountHash = 77 };
				lService.Send(new SendProtoNetMessageVO(Commands.Login, lLogin).CreateBinaryCommand());
				RunUntil(() => lReceived.Count == 3);
				Login.Response lRefused = Reply<Login.Response>(lReceived[2], Commands.Login);
				Assert.Equal(ErrorCodes.INVALID_PASSWORD, lRefused.error);
				Assert.Null(lRefused.accountData);

				// The refused request object is reused with only its password changed, so the
				// password is the only difference between the two attempts.
				lLogin.password = "secret";
				lService.Send(new SendProtoNetMessageVO(Commands.Login, lLogin).CreateBinaryCommand());
				RunUntil(() => lReceived.Count == 4);
				Login.Response lLoggedIn = Reply<Login.Response>(lReceived[3], Commands.Login);
				Assert.Equal(ErrorCodes.OK, lLoggedIn.error);
				// Matching the registration's player id ties this login to the account created
				// above.
				Assert.Equal(lRegistered.playerId, lLoggedIn.accountData.playerId);
			}
			finally
			{
				// This cleanup runs even when an assertion throws, so the socket is closed and the
				// server stopped.
				lService.Dispose();
				lServer.Stop();
			}
		}

		/// <summary>
		/// Checks the condition before each frame, so no frame runs if it already holds. Each round
		/// advances one engine frame and sleeps 1 ms, and the test fails once 10 seconds have
		/// passed.
		/// </summary>
		private static void RunUntil(Func<bool> pCondition)
		{
			Stopwatch lWatch = Stopwatch.StartNew();
			while (!pCondition())
			{
				Assert.True(lWatch.Elapsed < TimeSpan.FromSeconds(10), "timed out");
				EngineLoop.RunFrame();
				System.Threading.Thread.Sleep(1);
			}
		}

		/// <summary>
		/// The command id is asserted before any decoding, so a reply to the wrong command fails
		/// here instead of deserializing as the wrong type.
		/// </summary>
		private static T Reply<T>(BinaryServerCommand pReply, Commands pCommand)
		{
			Assert.Equal((int)pCommand, pReply.CommandID);
			return (T)new GameSerializer().Deserialize(new MemoryStream(pReply.Payload), null, typeof(T));
		}

		/// <summary>Runs the socket service every frame, as the client's network module does.</summary>
		private class SocketPump : MonoBehaviour
		{
			public SocketService Service;

			private void Update()
			{
				if (Service != null) Service.OnFrameUpdate(Time.deltaTime);
			}
		}

		/// <summary>
		/// The client's WebSocketConnection path (a coroutine connects, one message is held at a time)
		/// over the WebSocket plug-in, until WebSocketConnection itself compiles.
		/// </summary>
		private class WebSocketTestConnection : ISocketConnection
		{
			/// <summary>
			/// _host runs the connect coroutine, _socket is created anew by each Connect, and
			/// _message holds at most one received message between PollConnection and Receive.
			/// </summary>
			private readonly MonoBehaviour _host;
			private IWebSocket _socket;
			private byte[] _message;

			public WebSocketTestConnection(MonoBehaviour pHost)
			{
				_host = pHost;
			}

			public event OnDisconnectedHandler OnDisconnectedHandler;

			public ConnectionError ConnectionError { get; set; }

			public NetworkStatus Status { get; private set; }

			public void Connect(string pProtocol, string pHost, int pPort)
			{
				Status = NetworkStatus.CONNECTING;
				_socket = new WebSocket(new Uri(pProtocol + "://" + pHost + ":" + pPort));
				// Connect returns at once with status CONNECTING, and the coroutine sets the final
				// status once the socket's connect has finished.
				_host.StartCoroutine(ConnectAndFinish());
			}

			private IEnumerator ConnectAndFinish()
			{
				yield return _socket.Connect();
				// A null or empty socket error counts as connected; any error text leaves the
				// status DISCONNECTED.
				Status = string.IsNullOrEmpty(_socket.Error) ? NetworkStatus.CONNECTED : NetworkStatus.DISCONNECTED;
			}

			public void Send(StateObject pState)
			{
				// The whole pending slice goes out as one message: with Offset 4 and
				// TotalBytesCount 10, bytes 4 to 13 are copied. It is then reported as fully sent,
				// giving LastBytesCount 10 and TotalBytesCount 0.
				byte[] lData = new byte[pState.TotalBytesCount];
				Array.Copy(pState.Buffer, pState.Offset, lData, 0, lData.Length);
				_socket.Send(lData);
				pState.LastBytesCount = lData.Length;
				pState.TotalBytesCount -= lData.Length;
			}

			public void Receive(StateObject pState)
			{
				// With no message held, nothing is written and both counts stay unchanged.
				if (_message == null) return;
				// A buffer that is too small grows to exactly Offset plus the message length,
				// keeping its old bytes; Offset 8 and a 20-byte message need 28 bytes.
				if (pState.Buffer.Length < pState.Offset + _message.Length)
				{
					byte[] lBuffer = new byte[pState.Offset + _message.Length];
					pState.Buffer.CopyTo(lBuffer, 0);
					pState.Buffer = lBuffer;
				}
				_message.CopyTo(pState.Buffer, pState.Offset);
				pState.LastBytesCount = _message.Length;
				pState.TotalBytesCount += _message.Length;
				// Clearing the slot lets the next PollConnection fetch another message.
				_message = null;
			}

			public void PollConnection()
			{
				// A message is fetched only while connected and the slot is empty, so one that
				// Receive has not yet taken is never overwritten.
				if (Status == NetworkStatus.CONNECTED && _message == null) _message = _socket.Recv();
			}

			public void Disconnect(bool pTerminateWithoutMercy = false)
			{
				Status = NetworkStatus.DISCONNECTED;
				_socket.Close();
			}

			public void Dispose()
			{
				// Dispose closes the socket only if Connect has created one.
				if (_socket != null) _socket.Close();
			}
		}
	}
}
