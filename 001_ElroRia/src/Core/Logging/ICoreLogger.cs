namespace Core.Logging
{
	/// <summary>
	/// Logger of the core modules; what it writes reaches the appenders that LoggingModuleInstaller
	/// installs.
	/// </summary>
	public interface ICoreLogger
	{
		void Debug(object message);
		void Warn(object message);
		void Error(object message);
	}
}
