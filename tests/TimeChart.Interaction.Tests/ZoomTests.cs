/*
 * Checks rectangle zooms and axis zooms with the mouse, and stepping back with UnZoomLevel. The
 * expected limits are read from the axes at the drag's pixel positions before the drag, then
 * compared with GetXScaleRange and GetYScaleRange afterwards. AxisScaleChanged ids are collected
 * to see which axes changed. ZoomDirection decides which scales a rectangle zoom may change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DALRIREX.Chart;
using Xunit;

[Collection("WinForms")]
public class ZoomTests
{
    [Theory]
    [InlineData(ZoomDirection.Both)]
    [InlineData(ZoomDirection.X)]
    [InlineData(ZoomDirection.Y)]
    public void RectangleZoomFollowsTheZoomDirection(ZoomDirection direction)
    {
        using (var d = new ChartDriver())
        {
            d.Chart.ZoomDirection = direction;
            var x0 = d.XRange();
            var y0 = d.YRange();
            var changed = new List<int>();
            d.Chart.AxisScaleChanged += (s, e) => changed.Add(e.AxisId);
            Rectangle plot = d.Plot;
            // The rectangle runs from a quarter to half of the plot in each direction.
            var from = new Point(plot.Left + plot.Width / 4, plot.Top + plot.Height / 4);
            var to = new Point(plot.Left + plot.Width / 2, plot.Top + plot.Height / 2);
            double xMin = d.Bottom.CalcPosPoint(from.X), xMax = d.Bottom.CalcPosPoint(to.X);
            // Screen y grows downward, so the rectangle's top gives the y maximum and its bottom
            // gives the minimum.
            double yMax = d.YAxis.CalcPosPoint(from.Y), yMin = d.YAxis.CalcPosPoint(to.Y);

            d.Drag(MouseButtons.Left, from, to);

            // Both zooms both scales, X leaves y untouched, and Y leaves x untouched.
            bool zoomX = direction != ZoomDirection.Y, zoomY = direction != ZoomDirection.X;
            // A scale that is not zoomed is compared as the exact starting tuple.
            Assert.Equal(zoomX ? Tuple.Create(xMin, xMax) : x0, d.XRange());
            Assert.Equal(zoomY ? Tuple.Create(yMin, yMax) : y0, d.YRange());
            Assert.Equal(zoomX, changed.Contains(d.Chart.GetXaxisID));
            Assert.Equal(zoomY, changed.Contains(d.AxisId));
        }
    }

    [Fact]
    public void UnZoomLevelStepsBackThroughTheZoomLevels()
    {
        using (var d = new ChartDriver())
        {
            var x0 = d.XRange();
            var y0 = d.YRange();
            Rectangle plot = d.Plot;
            d.Drag(MouseButtons.Left, new Point(plot.Left + 20, plot.Top + 20), new Point(plot.Right - 20, plot.Bottom - 20));
            var x1 = d.XRange();
            var y1 = d.YRange();
            // The second zoom nests a 100 by 100 px rectangle inside the first zoomed view.
            d.Drag(MouseButtons.Left, new Point(plot.Left + 40, plot.Top + 40), new Point(plot.Left + 140, plot.Top + 140));
            Assert.NotEqual(x1, d.XRange());

            // Each UnZoomLevel steps back one level: first to x1 and y1, then to the starting
            // ranges.
            d.Chart.UnZoomLevel();
            Assert.Equal(x1, d.XRange());
            Assert.Equal(y1, d.YRange());
            d.Chart.UnZoomLevel();
            Assert.Equal(x0, d.XRange());
            Assert.Equal(y0, d.YRange());

            // With no level left, UnZoomLevel fits both scales to the data.
            d.Chart.SetXScaleRange(ChartDriver.T(10), ChartDriver.T(20));
            d.Chart.UnZoomLevel();
            double min, max;
            d.Chart.GetXScaleDataRange(out min, out max);
            // Fitting is checked loosely: the visible range must contain the data range, so
            // padding is allowed.
            Assert.True(d.XRange().Item1 <= min && d.XRange().Item2 >= max);
        }
    }

    /// <summary>
    /// Each row makes the rectangle 2 px thin along every direction that would be zoomed: Both 2 by
    /// 2, X 2 px wide, Y 2 px high.
    /// </summary>
    [Theory]
    [InlineData(ZoomDirection.Both, 2, 2)]
    [InlineData(ZoomDirection.X, 2, 100)]
    [InlineData(ZoomDirection.Y, 100, 2)]
    public void TooSmallARectangleOrAPressOutsideThePlotZoomsNothing(ZoomDirection direction, int width, int height)
    {
        using (var d = new ChartDriver())
        {
            d.Chart.ZoomDirection = direction;
            var x0 = d.XRange();
            var y0 = d.YRange();
            var changed = new List<int>();
            d.Chart.AxisScaleChanged += (s, e) => changed.Add(e.AxisId);
            Rectangle plot = d.Plot;
            var from = new Point(plot.Left + 100, plot.Top + 100);
            d.Drag(MouseButtons.Left, from, new Point(from.X + width, from.Y + height));
            // A drag that starts above the plot, in the chart's top margin.
            d.Drag(MouseButtons.Left, new Point(plot.Left + 100, plot.Top - 3), new Point(plot.Left + 300, plot.Top + 200));

            // Neither drag changes a range or raises AxisScaleChanged.
            Assert.Equal(x0, d.XRange());
            Assert.Equal(y0, d.YRange());
            Assert.Empty(changed);
        }
    }

    [Fact]
    public void AZoomDraggedPastThePlotStopsAtItsEdges()
    {
        using (var d = new ChartDriver())
        {
            Rectangle plot = d.Plot;
            var from = new Point(plot.Left + 100, plot.Top + 100);
            // The limits are read at the plot's right and bottom edges, where a release 60 and 200
            // px beyond them should be clamped.
            double xMin = d.Bottom.CalcPosPoint(from.X), xMax = d.Bottom.CalcPosPoint(plot.Right);
            double yMax = d.YAxis.CalcPosPoint(from.Y), yMin = d.YAxis.CalcPosPoint(plot.Bottom);

            d.Drag(MouseButtons.Left, from, new Point(plot.Right + 60, plot.Bottom + 200));

            Assert.Equal(Tuple.Create(xMin, xMax), d.XRange());
            Assert.Equal(Tuple.Create(yMin, yMax), d.YRange());
        }
    }

    [Fact]
    public void DraggingOnTheBottomAxisZoomsItAndUnZoomRestores()
    {
        using (var d = new ChartDriver())
        {
            var x0 = d.XRange();
            var changed = new List<AxisScaleEventArgs>();
            d.Chart.AxisScaleChanged += (s, e) => changed.Add(e);
            Rectangle plot = d.Plot;
            int y = plot.Bottom + 5;
            int press = plot.Left + plot.Width / 2;
            // The value under the press on the bottom axis, 5 px below the plot, is the anchor the
            // zoom should keep under the mouse.
            double anchor = d.Bottom.CalcPosPoint(press);

            d.Drag(MouseButtons.Left, new Point(press, y), new Point(press + 100, y));

            // The left button keeps the maximum and moves the minimum so that the pressed value
            // ends up under the mouse.
            Assert.Equal(x0.Item2, d.XRange().Item2, 9);
            Assert.True(d.XRange().Item1 < x0.Item1);
            // XPix returns whole pixels, so the anchor is accepted within 1 px of the release
            // point 100 px to the right.
            Assert.InRange(d.XPix(anchor), press + 99, press + 101);
            // The event's BeginValue must equal the final minimum exactly, since it is compared
            // with ==.
            Assert.Contains(changed, e => e.AxisId == d.Chart.GetXaxisID && e.BeginValue == d.XRange().Item1);

            d.Chart.UnZoomLevel();
            // One UnZoomLevel restores the exact start, so an axis zoom counts as a single level.
            Assert.Equal(x0, d.XRange());
        }
    }

    [Fact]
    public void DraggingOnAYAxisZoomsThatAxis()
    {
        using (var d = new ChartDriver())
        {
            var y0 = d.YRange();
            var x0 = d.XRange();
            var changed = new List<AxisScaleEventArgs>();
            d.Chart.AxisScaleChanged += (s, e) => changed.Add(e);
            Rectangle axisRect = d.YAxis.AxisRect();
            // A point 2 px inside the right edge of the y axis rectangle is taken as a press on
            // that axis.
            int x = axisRect.Right - 2;
            int press = d.Plot.Top + d.Plot.Height / 2;

            double anchor = d.YAxis.CalcPosPoint(press);

            // The right button keeps the minimum and moves the maximum so that the pressed value
            // ends up under the mouse.
            d.Painted = Rectangle.Empty;
            // An 80 px upward drag with the right button, with Painted emptied just before so that
            // the repaint the drag causes can be checked.
            d.Drag(MouseButtons.Right, new Point(x, press), new Point(x, press - 80));

            Assert.True(d.Painted.Contains(d.Plot));
            Assert.Equal(y0.Item1, d.YRange().Item1, 9);
            Assert.True(d.YRange().Item2 < y0.Item2);
            // The anchor value should now sit within 1 px of the release point, 80 px above the
            // press.
            Assert.InRange(d.YAxis.CalcYPosValue(anchor), press - 81, press - 79);
            Assert.Equal(x0, d.XRange());
            // The event's EndValue must equal the new maximum exactly, while the x range stays
            // unchanged.
            Assert.Contains(changed, e => e.AxisId == d.AxisId && e.EndValue == d.YRange().Item2);
            d.Chart.UnZoomLevel();
            Assert.Equal(y0, d.YRange());
        }
    }
}
