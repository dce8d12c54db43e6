// Stand-in for the game server: listens on 127.0.0.1 for WebSocket connections (a plain HTTP upgrade,
// then System.Net.WebSockets over the TCP stream) and answers the client's binary frames, one reply
// frame per WebSocket message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ElroRia.Hellraiser.Net.Generated;
using ProtoBuf;
using ServerShutdownNotification = ElroRia.Hellraiser.Net.Generated.Maintenance.ServerShutdownNotification;

namespace GameServer
{
	public class Server
	{
		private const string WEBSOCKET_GUID = "258EAFA5-E914-47DA-95CA-C5AB0DC85B11";

		private readonly AccountStore _accounts = new AccountStore();
		private readonly List<WebSocket> _sockets = new List<WebSocket>();
		private readonly CancellationTokenSource _stopping = new CancellationTokenSource();
		private TcpListener _listener;
		private int _connectionCount;

		/// <summary>The base address the version check hands out for the asset files.</summary>
		public string AssetFileServerUrl { get; set; }

		/// <summary>The port listened on; with port 0 at Start, the one the system chose.</summary>
		public int Port { get; private set; }

		public void Start(int pPort)
		{
			_listener = new TcpListener(IPAddress.Loopback, pPort);
			_listener.Start();
			Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
			Console.WriteLine("Game server stand-in listening on ws://127.0.0.1:" + Port);
			Task.Run(AcceptLoop);
		}

		public void Stop()
		{
			_stopping.Cancel();
			_listener.Stop();
			lock (_sockets)
			{
				foreach (WebSocket lSocket in _sockets)
				{
					lSocket.Abort();
				}
				_sockets.Clear();
			}
		}

		/// <summary>Pushes each connected client the shutdown notice (ServerShuttingDown) with pSeconds left.</summary>
		public void NotifyShutdown(int pSeconds)
		{
			MemoryStream lStream = new MemoryStream();
			Serializer.Serialize(lStream, new ServerShutdownNotification.Response { error = ErrorCodes.OK, shutdownInProgress = true, timeLeftS = pSeconds });
			Frame lNotice = new Frame((int)Commands.ServerShuttingDown, lStream.ToArray());
			lock (_sockets)
			{
				foreach (WebSocket lSocket in _sockets)
				{
					Send(lSocket, lNotice);
				}
				Console.WriteLine("<- " + Commands.ServerShuttingDown + " (" + lNotice.CommandId + "), pushed to " + _sockets.Count + " clients: shutdown in " + pSeconds + " s");
			}
		}

		/// <summary>One frame at a time on a socket: the replies and a notice pushed from another thread.</summary>
		private void Send(WebSocket pSocket, Frame pFrame)
		{
			lock (pSocket)
			{
				pSocket.SendAsync(new ArraySegment<byte>(pFrame.ToBytes()), WebSocketMessageType.Binary, true, _stopping.Token).GetAwaiter().GetResult();
			}
		}

		private async Task AcceptLoop()
		{
			while (!_stopping.IsCancellationRequested)
			{
				TcpClient lClient;
				try
				{
					lClient = await _listener.AcceptTcpClientAsync(_stopping.Token);
				}
				catch (Exception)
				{
					return;
				}
				int lId = Interlocked.Increment(ref _connectionCount);
				_ = Task.Run(() => Serve(lClient, lId));
			}
		}

		private async Task Serve(TcpClient pClient, int pId)
		{
			Session lSession = new Session(pId, _accounts, AssetFileServerUrl);
			WebSocket lSocket = null;
			try
			{
				NetworkStream lStream = pClient.GetStream();
				if (!Handshake(lStream))
				{
					return;
				}
				lSocket = WebSocket.CreateFromStream(lStream, true, null, TimeSpan.FromSeconds(30));
				lock (_sockets) _sockets.Add(lSocket);
				lSession.Log("connected");

				byte[] lBuffer = new byte[64 * 1024];
				MemoryStream lPending = new MemoryStream();
				while (lSocket.State == WebSocketState.Open)
				{
					WebSocketReceiveResult lResult = await lSocket.ReceiveAsync(new ArraySegment<byte>(lBuffer), _stopping.Token);
					if (lResult.MessageType == WebSocketMessageType.Close)
					{
						await lSocket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None);
						break;
					}
					lPending.Write(lBuffer, 0, lResult.Count);
					if (!lResult.EndOfMessage)
					{
						continue;
					}
					foreach (Frame lRequest in Frame.ReadAll(lPending))
					{
						foreach (Frame lReply in lSession.Handle(lRequest))
						{
							Send(lSocket, lReply);
						}
					}
				}
			}
			catch (Exception lEx)
			{
				if (!_stopping.IsCancellationRequested)
				{
					lSession.Log("connection error: " + lEx.Message);
				}
			}
			finally
			{
				if (lSocket != null)
				{
					lock (_sockets) _sockets.Remove(lSocket);
					lSocket.Dispose();
				}
				pClient.Dispose();
				lSession.Log("disconnected");
			}
		}

		/// <summary>
		/// Reads the HTTP upgrade request up to its blank line and answers 101 with the key's
		/// Sec-WebSocket-Accept; a request without a key gets 400.
		/// </summary>
		private static bool Handshake(NetworkStream pStream)
		{
			StringBuilder lRequest = new StringBuilder();
			while (!lRequest.ToString().EndsWith("\r\n\r\n"))
			{
				int lByte = pStream.ReadByte();
				if (lByte < 0)
				{
					return false;
				}
				lRequest.Append((char)lByte);
			}

			string lKey = null;
			foreach (string lLine in lRequest.ToString().Split("\r\n"))
			{
				int lColon = lLine.IndexOf(':');
				// Only the Sec-WebSocket-Key header decides the answer here; the request line and
				// the Upgrade, Connection and Sec-WebSocket-Version headers go unchecked, whereas
				// an RFC 6455 server answers a request that lacks them with 400 and an unsupported
				// version with 426 and the versions it accepts.
				if (lColon > 0 && lLine.Substring(0, lColon).Trim().Equals("Sec-WebSocket-Key", StringComparison.OrdinalIgnoreCase))
				{
					lKey = lLine.Substring(lColon + 1).Trim();
				}
			}

			string lResponse;
			if (lKey == null)
			{
				lResponse = "HTTP/1.1 400 Bad Request\r\nConnection: close\r\n\r\n";
			}
			else
			{
				string lAccept = Convert.ToBase64String(SHA1.HashData(Encoding.ASCII.GetBytes(lKey + WEBSOCKET_GUID)));
				lResponse = "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + lAccept + "\r\n\r\n";
			}
			byte[] lBytes = Encoding.ASCII.GetBytes(lResponse);
			pStream.Write(lBytes, 0, lBytes.Length);
			return lKey != null;
		}
	}
}
