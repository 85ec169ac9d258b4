/*
 * Checks the one-shot time selection mode and the routing of double clicks. With
 * EnableTimeSelection on, a drag reports one TimeSelection with the times under its ends, leaves
 * the scales alone and switches the mode off. A double click is reported as an axis or chart
 * double click depending on where it lands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DALRIREX.Chart;
using Xunit;

[Collection("WinForms")]
public class SelectionTests
{
    [Fact]
    public void ADragWithTimeSelectionOnReportsTheSelectedTimesOnce()
    {
        using (var d = new ChartDriver())
        {
            int toggled = 0;
            d.Chart.EnableTimeSelectionChanged += (s, e) => toggled++;
            var selections = new List<TimeSelectionEventArgs>();
            d.Chart.TimeSelection += (s, e) => selections.Add(e);
            // Setting true twice raises EnableTimeSelectionChanged once, so the event follows a
            // change of value and not each assignment.
            d.Chart.EnableTimeSelection = true;
            d.Chart.EnableTimeSelection = true;
            Assert.Equal(1, toggled);
            var x0 = d.XRange();
            Rectangle plot = d.Plot;
            int y = plot.Top + 100;
            int from = plot.Left + 100, to = plot.Left + 300;

            d.Drag(MouseButtons.Left, new Point(from, y), new Point(to, y + 50));

            var sel = Assert.Single(selections);
            Assert.Equal(d.Bottom.CalcPosPoint(from), sel.beginTime, 9);
            Assert.Equal(d.Bottom.CalcPosPoint(to), sel.endTime, 9);
            Assert.Equal(x0, d.XRange());
            // The mode switches itself off after a single selection.
            Assert.False(d.Chart.EnableTimeSelection);

            // A selection that runs past the plot is clamped to the visible range.
            d.Chart.EnableTimeSelection = true;
            d.Drag(MouseButtons.Left, new Point(from, y), new Point(plot.Right + 40, y));
            // The release is 40 px past the right edge, and the end time comes back as the visible
            // maximum.
            Assert.Equal(x0.Item2, selections[1].endTime, 9);

            // Once switched off, the same drag zooms instead.
            d.Drag(MouseButtons.Left, new Point(from, y), new Point(to, y + 50));
            Assert.Equal(2, selections.Count);
            Assert.NotEqual(x0, d.XRange());
        }
    }

    [Fact]
    public void DoubleClicksReportTheAxisOrTheChart()
    {
        using (var d = new ChartDriver())
        {
            var axes = new List<AxisMouseEventArgs>();
            var charts = new List<MouseEventArgs>();
            d.Chart.AxisDoubleClicked += (s, e) => axes.Add(e);
            d.Chart.ChartDoubleClicked += (s, e) => charts.Add(e);
            Rectangle plot = d.Plot;

            // A point just below the plot hits the bottom axis, one 2 px inside the y axis
            // rectangle hits that axis, and the third lies in the plot; only the third should
            // raise ChartDoubleClicked.
            d.DoubleClick(new Point(plot.Left + 200, plot.Bottom + 5));
            d.DoubleClick(new Point(d.YAxis.AxisRect().Right - 2, plot.Top + 100));
            d.DoubleClick(new Point(plot.Left + 150, plot.Top + 120));

            Assert.Equal(new[] { d.Chart.GetXaxisID, d.AxisId }, new[] { axes[0].AxisId, axes[1].AxisId });
            Assert.Equal(2, axes.Count);
            var c = Assert.Single(charts);
            // The chart event carries the click location unchanged in plot coordinates.
            Assert.Equal(new Point(plot.Left + 150, plot.Top + 120), c.Location);
        }
    }
}
