using log4net;

namespace Core.Logging
{
	/// <summary>
	/// Hands out loggers named after the class that logs, backed by log4net.
	/// </summary>
	public static class CoreLoggerFactory
	{
		public static ICoreLogger GetLogger<T>()
		{
			return new CoreLogger(LogManager.GetLogger(typeof(T)));
		}

		private class CoreLogger : ICoreLogger
		{
			private readonly ILog _log;

			public CoreLogger(ILog log)
			{
				_log = log;
			}

			public void Debug(object message)
			{
				_log.Debug(message);
			}

			public void Warn(object message)
			{
				_log.Warn(message);
			}

			public void Error(object message)
			{
				_log.Error(message);
			}
		}
	}
}
