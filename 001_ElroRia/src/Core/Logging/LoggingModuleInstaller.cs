using System.Collections.Generic;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Repository;

namespace Core.Logging
{
	/// <summary>
	/// Collects the appenders for the core loggers. Install hands them to log4net; Uninstall drops
	/// the configuration again, so core log lines go nowhere until the next Install.
	/// </summary>
	public class LoggingModuleInstaller
	{
		public static readonly LoggingModuleInstaller Instance = new LoggingModuleInstaller();

		private readonly List<IAppender> _appenders = new List<IAppender>();

		private ILoggerRepository Repository
		{
			get { return LogManager.GetRepository(typeof(LoggingModuleInstaller).Assembly); }
		}

		public LoggingModuleInstaller AddAppender(IAppender appender)
		{
			_appenders.Add(appender);
			return this;
		}

		public void Install()
		{
			Repository.ResetConfiguration();
			BasicConfigurator.Configure(Repository, _appenders.ToArray());
		}

		/// <summary>
		/// The appenders are forgotten too, so a later Install only uses those added afterwards.
		/// </summary>
		public void Uninstall()
		{
			Repository.ResetConfiguration();
			_appenders.Clear();
		}
	}
}
