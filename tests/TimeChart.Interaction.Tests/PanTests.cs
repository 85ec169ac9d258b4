/*
 * Checks that mouse panning shifts the scales without changing their span: left drags in pan mode,
 * right drags in the plot, and moves with both buttons held over an axis. The expected limits are
 * the values found now at fixed offsets from the axes' IStartPos, read before the mouse moves and
 * compared with the ranges afterwards. AxisScaleChanged is collected to see which axes reported a
 * change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DALRIREX.Chart;
using Xunit;

[Collection("WinForms")]
public class PanTests
{
    [Theory]
    [InlineData(ZoomDirection.Both)]
    [InlineData(ZoomDirection.X)]
    public void PanModeMovesTheScalesWithTheMouse(ZoomDirection direction)
    {
        using (var d = new ChartDriver())
        {
            d.Chart.ZoomDirection = direction;
            d.Chart.EnableChartPanWithMouse(true);
            var x0 = d.XRange();
            var y0 = d.YRange();
            var changed = new List<int>();
            d.Chart.AxisScaleChanged += (s, e) => changed.Add(e.AxisId);
            Rectangle plot = d.Plot;
            var from = new Point(plot.Left + 200, plot.Top + 100);
            // The values now 50 px left of the plot's left edge and 30 px above its top will sit there.
            double xMin = d.Bottom.CalcPosPoint(d.Bottom.IStartPos - 50), yMax = d.YAxis.CalcPosPoint(d.YAxis.IStartPos - 30);

            // Emptying Painted means the later Contains check sees only the areas painted during
            // this drag.
            d.Painted = Rectangle.Empty;
            d.Drag(MouseButtons.Left, from, new Point(from.X + 50, from.Y + 30));

            // The new range is on screen without any other repaint.
            Assert.True(d.Painted.Contains(plot));
            Assert.Equal(xMin, d.XRange().Item1, 6);
            // A pan moves both limits by the same amount, so the span is kept to 6 decimals.
            Assert.Equal(x0.Item2 - x0.Item1, d.XRange().Item2 - d.XRange().Item1, 6);
            Assert.Contains(d.Chart.GetXaxisID, changed);
            if (direction == ZoomDirection.Both)
            {
                Assert.Equal(yMax, d.YRange().Item2, 6);
                Assert.Contains(d.AxisId, changed);
            }
            else
            {
                // With ZoomDirection.X the y axis must not move at all, so the exact tuple is
                // compared.
                Assert.Equal(y0, d.YRange());
            }

            // With pan mode off, the same left drag, larger this time, makes a rectangle zoom, and
            // that changes the span.
            d.Chart.EnableChartPanWithMouse(false);
            var x1 = d.XRange();
            d.Drag(MouseButtons.Left, from, new Point(from.X + 150, from.Y + 100));
            Assert.NotEqual(x1.Item2 - x1.Item1, d.XRange().Item2 - d.XRange().Item1, 6);
        }
    }

    [Fact]
    public void RightDragInThePlotScrollsTheChart()
    {
        using (var d = new ChartDriver())
        {
            var x0 = d.XRange();
            var changed = new List<AxisScaleEventArgs>();
            d.Chart.AxisScaleChanged += (s, e) => changed.Add(e);
            Rectangle plot = d.Plot;
            var from = new Point(plot.Left + 200, plot.Top + 100);

            // Dragging 60 px left brings later times into view, so the minimum grows while the
            // span stays the same.
            d.Drag(MouseButtons.Right, from, new Point(from.X - 60, from.Y));

            Assert.True(d.XRange().Item1 > x0.Item1);
            Assert.Equal(x0.Item2 - x0.Item1, d.XRange().Item2 - d.XRange().Item1, 6);
            // BeginValue is compared with == against the final minimum, so one of the raised
            // events must carry exactly the range the axis ended with.
            Assert.Contains(changed, e => e.AxisId == d.Chart.GetXaxisID && e.BeginValue == d.XRange().Item1);
        }
    }

    [Fact]
    public void DraggingAnAxisWithBothButtonsPansIt()
    {
        using (var d = new ChartDriver())
        {
            var x0 = d.XRange();
            var y0 = d.YRange();
            var changed = new List<AxisScaleEventArgs>();
            d.Chart.AxisScaleChanged += (s, e) => changed.Add(e);
            Rectangle plot = d.Plot;
            // Left and Right together form the button state for axis panning; only moves are sent,
            // with no Down or Up.
            var both = MouseButtons.Left | MouseButtons.Right;
            int y = plot.Bottom + 5;
            // A move 40 px to the right should place the value that is now 40 px left of the axis
            // start at the axis start.
            double xMin = d.Bottom.CalcPosPoint(d.Bottom.IStartPos - 40);
            d.Painted = Rectangle.Empty;
            d.Move(both, new Point(plot.Left + 200, y));
            d.Move(both, new Point(plot.Left + 240, y));
            // The move with no buttons ends the pan, and DoEvents processes pending messages
            // before Painted is checked.
            d.Move(MouseButtons.None, new Point(plot.Left + 240, y));
            Application.DoEvents();

            Assert.True(d.Painted.Contains(plot));
            Assert.Equal(xMin, d.XRange().Item1, 6);
            Assert.Equal(y0, d.YRange());
            Assert.Contains(changed, e => e.AxisId == d.Chart.GetXaxisID);

            // A point 2 px inside the right edge of the y axis rectangle lands on that axis and
            // not on the plot.
            int x = d.YAxis.AxisRect().Right - 2;
            // Moving 25 px down should make the value now 25 px above the axis top the new
            // maximum.
            double yMax = d.YAxis.CalcPosPoint(d.YAxis.IStartPos - 25);
            d.Move(both, new Point(x, plot.Top + 100));
            d.Move(both, new Point(x, plot.Top + 125));
            d.Move(MouseButtons.None, new Point(x, plot.Top + 125));
            Assert.Equal(yMax, d.YRange().Item2, 6);
            Assert.Contains(changed, e => e.AxisId == d.AxisId);
        }
    }
}
