/*
 * Feeds a ChartDriver's chart with simulated mouse input and checks its scooters. Scooters are the
 * implicit one that follows the mouse without a press, scooters made by pressing near the left or
 * bottom plot border and dragging, and a scooter removed when dropped at the plot edge. Values are
 * read back from the legend's control tree and, by reflection, from the chart's private scooter
 * list. Each test builds and disposes its own driver inside the WinForms collection.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DALRIREX.Chart;
using libTeeChart;
using Xunit;

[Collection("WinForms")]
public class ScooterTests
{
    static string LegendValue(Control root, string curveName)
    {
        // The legend row of a curve holds its name and, beside it, the value at the scooter.
        foreach (Control c in root.Controls)
        {
            // A match needs more than three children, which keeps the read of index 3 in range;
            // null comes back when no control in the tree matches.
            if (c.Controls.Count > 3 && c.Controls.Cast<Control>().Any(k => k.Text == curveName))
                return c.Controls[3].Text;
            string v = LegendValue(c, curveName);
            if (v != null)
                return v;
        }
        return null;
    }

    [Fact]
    public void TheImplicitScooterShowsEachCurvesValueAtTheMouse()
    {
        using (var d = new ChartDriver())
        {
            // 40.5 s falls between the samples at 40 and 41, so the expected 80 comes from the
            // earlier one.
            var at = new Point(d.XPix(ChartDriver.T(40.5)), d.Plot.Top + 60);
            d.Move(MouseButtons.None, at);
            // The value of the last point at or before the mouse: y = 2 * 40.
            Assert.Equal(80.0, double.Parse(LegendValue(d.Chart, "L1")), 6);

            // Once the implicit scooter is off, the move to 70.5 s must leave the legend at the 80
            // shown before.
            d.Chart.ImplicitScooter = false;
            d.Move(MouseButtons.None, new Point(d.XPix(ChartDriver.T(70.5)), d.Plot.Top + 60));
            Assert.Equal(80.0, double.Parse(LegendValue(d.Chart, "L1")), 6);
        }
    }

    static double[] ScooterValues(TimeChart chart)
    {
        // Each item is read as a ColorLine whose Value is the axis value it marks, on the bottom
        // axis or the y axis.
        var list = (IList)typeof(TimeChart).GetField("m_Scooters", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chart);
        return list.Cast<Steema.TeeChart.Tools.ColorLine>().Select(l => l.Value).ToArray();
    }

    [Fact]
    public void APressOnTheLeftBorderCreatesAScooterThatFollowsTheDragAndLabelsTheCurve()
    {
        using (var d = new ChartDriver())
        {
            Rectangle plot = d.Plot;
            // The press lies 8 pixels inside the left border, halfway down the plot.
            var press = new Point(plot.Left + 8, plot.Top + plot.Height / 2);
            var drop = new Point(d.XPix(ChartDriver.T(60.5)), press.Y);
            d.Drag(MouseButtons.Left, press, drop);
            Assert.True(d.Chart.ScooterVisible);
            // The drop pixel is converted back rather than compared to 60.5, since the pixel
            // position is rounded.
            Assert.Equal(d.Bottom.CalcPosPoint(drop.X), Assert.Single(ScooterValues(d.Chart)), 9);

            // The label right of the line, at the top of the plot, is written in the curve's colour.
            using (var bmp = d.Snapshot())
            {
                // One reddish pixel in the 38 by 14 box right of the line is enough.
                bool red = false;
                for (int x = drop.X + 2; x < drop.X + 40; x++)
                    for (int y = plot.Top; y < plot.Top + 14; y++)
                        red |= ChartDriver.Reddish(bmp.GetPixel(x, y));
                Assert.True(red);
            }

            // The scooter is grabbed again where it was dropped.
            var again = new Point(d.XPix(ChartDriver.T(30.5)), press.Y);
            d.Drag(MouseButtons.Left, new Point(drop.X, plot.Top + 40), again);
            Assert.Equal(d.Bottom.CalcPosPoint(again.X), Assert.Single(ScooterValues(d.Chart)), 9);

            // A press on the bottom border creates a scooter that marks a y value.
            var low = new Point(plot.Left + 300, plot.Bottom - 8);
            var high = new Point(low.X, plot.Top + 150);
            d.Drag(MouseButtons.Left, low, high);
            // The y scooter is added at index 1 beside the moved time scooter.
            Assert.Equal(d.YAxis.CalcPosPoint(high.Y), ScooterValues(d.Chart)[1], 9);

            d.Chart.HideScooter();
            Assert.False(d.Chart.ScooterVisible);
        }
    }

    [Fact]
    public void AScooterDroppedAtThePlotEdgeIsRemovedAndDisabledScootersAreNotCreated()
    {
        using (var d = new ChartDriver())
        {
            Rectangle plot = d.Plot;
            var press = new Point(plot.Left + 8, plot.Top + plot.Height / 2);
            // Separate press and moves, not Drag, so visibility can be checked while the button is
            // still down.
            d.Down(MouseButtons.Left, press);
            d.Move(MouseButtons.Left, new Point(plot.Left + 300, press.Y));
            Assert.True(d.Chart.ScooterVisible);
            d.Move(MouseButtons.Left, new Point(plot.Right - 3, press.Y));
            d.Up(MouseButtons.Left, new Point(plot.Right - 3, press.Y));
            Assert.False(d.Chart.ScooterVisible);

            // With scooters disabled the same press starts a zoom.
            d.Chart.EnableScooter = false;
            var x0 = d.XRange();
            d.Drag(MouseButtons.Left, press, new Point(plot.Left + 300, press.Y + 100));
            Assert.False(d.Chart.ScooterVisible);
            // The tuples compare by value, so a zoom shows as a changed x range.
            Assert.NotEqual(x0, d.XRange());
        }
    }
}
