using System.Windows.Forms;

using libTeeChart;

namespace App
{
	/// <summary>
	/// The program's main window: one trend chart filling it.
	/// </summary>
	public class MainForm : Form
	{
		public MainForm()
		{
			TimeChart chart = new TimeChart();
			chart.Dock = DockStyle.Fill;
			Controls.Add(chart);
			Text = "Trend";
			ClientSize = new System.Drawing.Size(900, 600);
		}
	}
}
