// Replacement for the WebGL WebSocket plug-in (WebGL.Plugins.WebSocket) over .NET's own
// ClientWebSocket: Connect is a coroutine that ends once the socket is open or has failed, binary
// messages are received in the background and handed out one at a time by Recv.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.IO;
using System.Net.WebSockets;
using System.Threading;

namespace WebGL.Plugins.WebSocket
{
	public interface IWebSocket
	{
		IEnumerator Connect();
		void Send(byte[] pBuffer);
		byte[] Recv();
		void Close();
		string Error { get; }
		bool IsConnected { get; }
	}

	public class WebSocket : IWebSocket
	{
		private readonly Uri _url;
		private readonly ClientWebSocket _socket = new ClientWebSocket();
		private readonly ConcurrentQueue<byte[]> _received = new ConcurrentQueue<byte[]>();
		private readonly CancellationTokenSource _closing = new CancellationTokenSource();
		private readonly object _sendLock = new object();
		private volatile string _error;

		public WebSocket(Uri pUrl)
		{
			_url = pUrl;
		}

		/// <summary>Null or empty while no error happened.</summary>
		public string Error { get { return _error; } }

		public bool IsConnected { get { return _socket.State == WebSocketState.Open; } }

		/// <summary>Yields once a frame until the socket is open or the attempt failed (then Error is set).</summary>
		public IEnumerator Connect()
		{
			System.Threading.Tasks.Task lConnect = _socket.ConnectAsync(_url, _closing.Token);
			while (!lConnect.IsCompleted) yield return null;
			if (lConnect.IsFaulted || lConnect.IsCanceled)
			{
				_error = lConnect.Exception != null ? lConnect.Exception.GetBaseException().Message : "Connect cancelled";
				yield break;
			}
			new Thread(ReceiveLoop) { IsBackground = true, Name = "WebSocket receive" }.Start();
		}

		public void Send(byte[] pBuffer)
		{
			if (!IsConnected) return;
			try
			{
				lock (_sendLock)
				{
					_socket.SendAsync(new ArraySegment<byte>(pBuffer), WebSocketMessageType.Binary, true, _closing.Token).GetAwaiter().GetResult();
				}
			}
			catch (Exception lEx)
			{
				_error = lEx.Message;
			}
		}

		/// <summary>The next received message, or null when none is waiting.</summary>
		public byte[] Recv()
		{
			byte[] lMessage;
			return _received.TryDequeue(out lMessage) ? lMessage : null;
		}

		public void Close()
		{
			if (_socket.State == WebSocketState.Open)
			{
				try
				{
					_socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).Wait(1000);
				}
				catch (Exception)
				{
				}
			}
			_closing.Cancel();
			_socket.Abort();
		}

		private void ReceiveLoop()
		{
			byte[] lBuffer = new byte[64 * 1024];
			try
			{
				using (MemoryStream lMessage = new MemoryStream())
				{
					while (_socket.State == WebSocketState.Open)
					{
						WebSocketReceiveResult lResult = _socket.ReceiveAsync(new ArraySegment<byte>(lBuffer), _closing.Token).GetAwaiter().GetResult();
						if (lResult.MessageType == WebSocketMessageType.Close)
						{
							_socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).Wait(1000);
							break;
						}
						lMessage.Write(lBuffer, 0, lResult.Count);
						if (lResult.EndOfMessage)
						{
							_received.Enqueue(lMessage.ToArray());
							lMessage.SetLength(0);
						}
					}
				}
			}
			catch (Exception lEx)
			{
				if (!_closing.IsCancellationRequested) _error = lEx.Message;
				_socket.Abort();
			}
		}
	}
}
