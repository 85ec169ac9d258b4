using System;
using System.IO;
using System.Windows.Forms;

using App;
using CastleTools;
using libTeeChart;
using Xunit;

public class StartTests
{
	/// <summary>
	/// The test host has no entry assembly to name the application folder; each run gets a folder
	/// of its own, so that runs side by side do not share one log.
	/// </summary>
	private class TestLoggingFacility : ZaltalinLoggingFacility
	{
		public static readonly string AppName = "App.Tests " + Guid.NewGuid();

		protected override string GetAppName()
		{
			return AppName;
		}
	}

	[Fact]
	public void StartLogsAndShowsTheMainWindowWithTheTrendChart()
	{
		string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Syverio Digital", TestLoggingFacility.AppName);
		string logFile = Path.Combine(folder, "log.txt");
		using (Program.Start(new TestLoggingFacility()))
		using (var form = new MainForm())
		{
			form.Show();
			Application.DoEvents();
			TimeChart chart = Assert.IsType<TimeChart>(Assert.Single(form.Controls));
			Assert.Equal(DockStyle.Fill, chart.Dock);
			Assert.True(chart.Visible);
			using (var reader = new StreamReader(new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
			{
				Assert.Contains("INFO  Default - Program started", reader.ReadToEnd());
			}
		}
		Directory.Delete(folder, true);
	}
}
