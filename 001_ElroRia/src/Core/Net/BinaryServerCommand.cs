namespace Core.Net
{
	/// <summary>
	/// One message to or from the server: a command id and its binary payload.
	/// </summary>
	public class BinaryServerCommand
	{
		public BinaryServerCommand(int commandId, byte[] payload)
		{
			CommandID = commandId;
			Payload = payload ?? new byte[0];
		}

		public int CommandID { get; private set; }

		public byte[] Payload { get; private set; }

		/// <summary>
		/// Set by a receiver that takes the message as its own: the socket service hands it to no
		/// later receiver.
		/// </summary>
		public bool Handled { get; set; }
	}
}
