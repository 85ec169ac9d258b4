using System;
using System.IO;

using Castle.Core.Configuration;
using Castle.Core.Logging;
using Castle.Services.Logging.Log4netIntegration;
using Castle.Windsor;
using CastleTools;
using Xunit;

namespace CastleTools.Tests
{
	public class ZaltalinLoggingFacilityTests
	{
		/// <summary>
		/// The test host has no entry assembly to name the application folder; each run gets a folder
		/// of its own, so that runs side by side do not share one log.
		/// </summary>
		private class TestLoggingFacility : ZaltalinLoggingFacility
		{
			public static readonly string AppName = "CastleTools.Tests " + Guid.NewGuid();

			protected override string GetAppName()
			{
				return AppName;
			}
		}

		/// <summary>Sets up a container the way the program's start does.</summary>
		private static IWindsorContainer Start()
		{
			var container = new WindsorContainer();
			container.AddFacility("logging", WindsorTools.CreateFacility<TestLoggingFacility>(),
				new MutableConfiguration("facility").AddAttribute("customLoggerFactory", typeof(Log4netFactory).AssemblyQualifiedName));
			return container;
		}

		private static string Read(string file)
		{
			using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (var reader = new StreamReader(stream))
			{
				return reader.ReadToEnd();
			}
		}

		[Fact]
		public void LinesLoggedThroughTheContainerReachLogTxtAndEachStartRewritesTheConfig()
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Syverio Digital", TestLoggingFacility.AppName);
			string configFile = Path.Combine(folder, "log4net.config");
			string logFile = Path.Combine(folder, "log.txt");
			string line = "started " + Guid.NewGuid();

			using (var container = Start())
			{
				container.Resolve<ILogger>().Info(line);
				Assert.Contains(" INFO  Default - " + line, Read(logFile));
			}

			File.WriteAllText(configFile, "<log4net />");
			using (var container = Start())
			{
				Assert.Contains("RollingFileAppender", Read(configFile));
				container.Resolve<ILogger>().Warn(line + " again");
				Assert.Contains(" WARN  Default - " + line + " again", Read(logFile));
			}
			Directory.Delete(folder, true);
		}
	}
}
