/*
 * Configures logging by writing a log4net file at start-up, then handing off to the base facility.
 * Init creates a folder named by GetAppName under the user's roaming application data, fills the
 * log path into the embedded template, saves it as log4net.config and sets the configFile
 * attribute before base.Init runs. GetAppName uses the entry assembly's file name and maps two
 * names to display names.
 */
using System;
using System.IO;
using System.Reflection;

using Castle.Core.Configuration;
using Castle.Core.Logging;
using Castle.Facilities.Logging;
using Castle.Windsor;

namespace CastleTools
{
	public class ZaltalinLoggingFacility : LoggingFacility
	{
		/// <summary>
		/// Rolls the log by size, keeping up to ten 100KB backups at DEBUG level; {0} is the only
		/// format slot.
		/// </summary>
		private const string config = @"<log4net>
	<appender name=""RollingFileAppender"" type=""log4net.Appender.RollingFileAppender"">
		<param name=""File"" value=""{0}"" />
		<param name=""AppendToFile"" value=""true"" />
		<param name=""RollingStyle"" value=""Size"" />
		<param name=""MaxSizeRollBackups"" value=""10"" />
		<param name=""MaximumFileSize"" value=""100KB"" />
		<param name=""StaticLogFileName"" value=""true"" />
		<layout type=""log4net.Layout.PatternLayout"">
			<param name=""ConversionPattern"" value=""%d %-5p %c - %m%n"" />
		</layout>
	</appender>
	<root>
		<priority value=""DEBUG"" />
		<appender-ref ref=""RollingFileAppender"" />
	</root>
</log4net>";

		protected virtual string GetAppName()
		{
			string file = Assembly.GetEntryAssembly().Location;
			file = Path.GetFileNameWithoutExtension(file);
			if (string.Equals(file, "AptiTune", StringComparison.OrdinalIgnoreCase))
			{
				return "PID Optimizer";
			}
			if (string.Equals(file, "Discovery", StringComparison.OrdinalIgnoreCase))
			{
				return "MPC Discovery";
			}
			return file;
		}

		protected override void Init()
		{
			string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			folder = Path.Combine(folder, "Syverio Digital\\" + GetAppName());
			if (!Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}

			string configFile = Path.Combine(folder, "log4net.config");
			string logFile = Path.Combine(folder, "log.txt");
			string xml = string.Format(config, logFile);

			// The file is overwritten on every start, so hand edits to it do not persist.
			File.WriteAllText(configFile, xml);
			FacilityConfig.Attributes["configFile"] = configFile;
			base.Init();
		}
	}
}
