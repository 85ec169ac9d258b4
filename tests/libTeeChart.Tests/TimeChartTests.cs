/*
 * Drives a TimeChart only through its IChartControl interface inside a form that is actually
 * shown. The test creates a y axis and a curve, adds ten DateTime samples, then checks that the x
 * scale range matches the first and last timestamps, converted to OLE Automation dates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DALRIREX.Chart;
using libTeeChart;
using Xunit;

public class TimeChartTests
{
    [Fact]
    public void DateTimeDataAddedToACurveGivesBackItsXRange()
    {
        using (var form = new Form { Width = 800, Height = 600 })
        {
            var chart = new TimeChart { Dock = DockStyle.Fill };
            form.Controls.Add(chart);
            form.Show();
            // This processes pending window messages so the shown form and chart can handle them
            // before data is added.
            Application.DoEvents();

            IChartControl control = chart;
            int axis = control.CreateYaxis("Temperature", DockPosition.left);
            int curve = control.CreateCurve(axis, "T1", Color.Red);
            var start = new DateTime(2024, 1, 2, 3, 4, 0);
            var times = new DateTime[10];
            var values = new double[10];
            for (int i = 0; i < times.Length; i++)
            {
                // The samples fall at 0, 30, … 270 seconds, so the last one is start plus 4.5
                // minutes.
                times[i] = start.AddSeconds(i * 30);
                values[i] = i * i;
            }
            control.DateTimeAdd(curve, times, values, false);
            Application.DoEvents();

            double min, max;
            control.GetXScaleDataRange(out min, out max);
            // OA dates count days, so a precision of 9 decimal places means agreement within about
            // 86 microseconds.
            Assert.Equal(start.ToOADate(), min, 9);
            Assert.Equal(times[9].ToOADate(), max, 9);
        }
    }
}
