/*
 * Why a connect failed, as LebaConnectionProtocol passes it to OnConnectionFailedHandler; ToString
 * gives, for example, "SOCKET_ERROR: timeout".
 */
namespace Core.Net
{
	public enum SocketConnectionErrors
	{
		SOCKET_ERROR,
		NOT_REACHABLE
	}

	public class ConnectionError
	{
		public ConnectionError(SocketConnectionErrors error, string message)
		{
			Error = error;
			Message = message;
		}

		public SocketConnectionErrors Error { get; private set; }

		public string Message { get; private set; }

		public override string ToString()
		{
			return Error + ": " + Message;
		}
	}
}
