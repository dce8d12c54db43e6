/*
 * Declares a low-level socket contract: connecting, disconnecting, moving bytes through
 * StateObject buffers, polling the connection, and reporting status and a settable
 * ConnectionError.
 */
using System;

namespace Core.Net
{
	public interface ISocketConnection : IDisposable
	{	
		event OnDisconnectedHandler OnDisconnectedHandler;	
        
		void Connect(string protocol, string host, int port);
		void Disconnect(bool terminateWithoutMercy = false);
		void Send(StateObject sendState);
		void Receive(StateObject receiveState);
		void PollConnection();
        ConnectionError ConnectionError { get; set; }
        
        NetworkStatus Status { get; }
	}
}
