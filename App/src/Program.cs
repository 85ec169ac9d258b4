using System;
using System.Windows.Forms;

using Castle.Core.Configuration;
using Castle.Core.Logging;
using Castle.MicroKernel;
using Castle.Services.Logging.Log4netIntegration;
using Castle.Windsor;
using CastleTools;

namespace App
{
	/// <summary>
	/// The program's start: logging through the Windsor container, then the main window.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Sets up the container with the given logging facility and logs that the program started.
		/// </summary>
		public static IWindsorContainer Start(IFacility logging)
		{
			IWindsorContainer container = new WindsorContainer();
			container.AddFacility("logging", logging,
				new MutableConfiguration("facility").AddAttribute("customLoggerFactory", typeof(Log4netFactory).AssemblyQualifiedName));
			container.Resolve<ILogger>().Info("Program started");
			return container;
		}

		[STAThread]
		public static void Main()
		{
			using (Start(WindsorTools.CreateFacility<ZaltalinLoggingFacility>()))
			{
				Application.EnableVisualStyles();
				Application.Run(new MainForm());
			}
		}
	}
}
