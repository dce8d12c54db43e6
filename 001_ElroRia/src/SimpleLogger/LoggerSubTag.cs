namespace ElroRia.SimpleLogger
{
	/// <summary>
	/// A finer division of a log line within its tags; NONE adds nothing to the line.
	/// </summary>
	public enum LoggerSubTag
	{
		NONE = 0
	}
}
