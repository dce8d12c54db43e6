namespace Core.Net
{
	/// <summary>
	/// Buffer of a send or receive. For a send, the bytes from Offset on, TotalBytesCount of them,
	/// are still to go out; for a receive, TotalBytesCount bytes are held from the start and new
	/// bytes are written at Offset. LastBytesCount is what the last socket call moved.
	/// </summary>
	public class StateObject
	{
		public StateObject(int bufferSize)
		{
			Buffer = new byte[bufferSize];
		}

		public byte[] Buffer { get; set; }

		public int Offset { get; set; }

		public int TotalBytesCount { get; set; }

		public int LastBytesCount { get; set; }
	}
}
