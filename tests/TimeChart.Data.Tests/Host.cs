using System;
using System.Linq;
using System.Windows.Forms;
using libTeeChart;
using Steema.TeeChart.Styles;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A TimeChart shown in a Form, as a program uses it.</summary>
sealed class Host : IDisposable
{
    public static readonly DateTime T0 = new DateTime(2024, 3, 4, 5, 6, 0);
    readonly Form m_Form = new Form { Width = 900, Height = 600 };
    public readonly TimeChart Chart = new TimeChart { Dock = DockStyle.Fill };

    public Host()
    {
        m_Form.Controls.Add(Chart);
        m_Form.Show();
        Application.DoEvents();
    }

    /// <summary>The chart's series with this title.</summary>
    public BaseLine Line(string title)
    {
        return Chart.TeeChart.Series.Cast<BaseLine>().Single(s => s.Title == title);
    }

    /// <summary>n times, one every step seconds from T0.</summary>
    public static DateTime[] Times(int n, double step = 60, double from = 0)
    {
        return Enumerable.Range(0, n).Select(i => T0.AddSeconds(from + i * step)).ToArray();
    }

    public void Dispose()
    {
        m_Form.Dispose();
    }
}
