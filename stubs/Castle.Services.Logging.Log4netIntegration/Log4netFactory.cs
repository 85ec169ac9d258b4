// Stand-in for the log4net logger factory of Castle's logging facility, which the registry does
// not serve: the facility builds it with the configFile string, it configures log4net from that
// file, and its loggers hand every line on to log4net.
using System;
using System.Reflection;

using Castle.Core.Logging;
using log4net;
using log4net.Config;

namespace Castle.Services.Logging.Log4netIntegration
{
	public class Log4netFactory : AbstractLoggerFactory
	{
		internal static readonly Assembly repository = typeof(Log4netFactory).Assembly;

		public Log4netFactory(string configFile)
		{
			XmlConfigurator.Configure(LogManager.GetRepository(repository), GetConfigFile(configFile));
		}

		public override ILogger Create(string name)
		{
			return new Log4netLogger(LogManager.GetLogger(repository, name).Logger);
		}

		public override ILogger Create(string name, LoggerLevel level)
		{
			return new Log4netLogger(LogManager.GetLogger(repository, name).Logger) { Level = level };
		}
	}

	public class Log4netLogger : LevelFilteredLogger
	{
		/// <summary>log4net's level for each LoggerLevel from Fatal (1) to Trace (6).</summary>
		private static readonly log4net.Core.Level[] levels =
		{
			log4net.Core.Level.Fatal, log4net.Core.Level.Error, log4net.Core.Level.Warn,
			log4net.Core.Level.Info, log4net.Core.Level.Debug, log4net.Core.Level.Trace
		};

		private readonly log4net.Core.ILogger logger;

		public Log4netLogger(log4net.Core.ILogger logger) : base(logger.Name)
		{
			this.logger = logger;
			// The most detailed level that log4net's settings let through.
			LoggerLevel level = LoggerLevel.Off;
			for (int i = 0; i < levels.Length && logger.IsEnabledFor(levels[i]); i++)
			{
				level = (LoggerLevel)(i + 1);
			}
			Level = level;
		}

		public override ILogger CreateChildLogger(string loggerName)
		{
			return new Log4netLogger(LogManager.GetLogger(Log4netFactory.repository, Name + "." + loggerName).Logger);
		}

		protected override void Log(LoggerLevel loggerLevel, string loggerName, string message, Exception exception)
		{
			logger.Log(typeof(Log4netLogger), levels[(int)loggerLevel - 1], message, exception);
		}
	}
}
