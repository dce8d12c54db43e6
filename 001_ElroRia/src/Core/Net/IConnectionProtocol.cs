using System;

namespace Core.Net
{
	/// <summary>
	///  
	///  used for all messages send by the client
	///  
	/// LEBA Protocol
	/// 4 byte "marker" (given by the server)
	/// 4 byte data int (length of the data + header)
	/// n byte actual content of the message
	/// "data int" is without the sizeof(marker)
	/// 
	/// Java Protocol:
	/// 2 bytes 0xFF 0x00 as meta data for the Actionscript socket connection
	/// 1 byte 0x00 as meta data for the Actionscript socket connection
	/// 1 byte flag given by the XMLSocket
	/// 4 byte = sizeof(Message) + sizeof(MessageSize)
	/// sizeof(Message) bytes
	/// </summary>
	public interface IConnectionProtocol : IDisposable
	{
		event OnConnectedHandler OnConnectedHandler;
		event OnDisconnectedHandler OnDisconnectedHandler;
		event OnConnectionFailedHandler OnConnectionFailedHandler;
		event OnUnsentMessagesHandler OnUnsentMessagesHandler;
		event OnConnectionLostHandler OnConnectionLostHandler;

		void Connect(string protocol, string host, int port);
		void Disconnect(bool terminateWithoutMercy = false);
		void Send(BinaryServerCommand cmd);
		void Update();
		BinaryServerCommand GetNextQueuedMessage();
		/// <summary>
		/// For the LEBA framing above, a 10-byte payload gets a data int of 14, and 18 bytes go out
		/// in all.
		/// </summary>
		byte[] Serialize(BinaryServerCommand message);
		BinaryServerCommand deserialize(byte[] data);
		StateObject ProcessRawData( StateObject state );
		/// <summary>
		/// Read-only here; only the implementing class sets it.
		/// </summary>
		NetworkStatus Status { get; }
	}
}
