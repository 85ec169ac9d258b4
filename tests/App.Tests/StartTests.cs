using System;
using System.IO;
using System.Windows.Forms;

using App;
using CastleTools;
using libTeeChart;
using Xunit;

public class StartTests
{
	/// <summary>The test host has no entry assembly to name the application folder.</summary>
	private class TestLoggingFacility : ZaltalinLoggingFacility
	{
		protected override string GetAppName()
		{
			return "App.Tests";
		}
	}

	[Fact]
	public void StartLogsAndShowsTheMainWindowWithTheTrendChart()
	{
		string logFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Syverio Digital", "App.Tests", "log.txt");
		File.Delete(logFile);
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
	}
}
