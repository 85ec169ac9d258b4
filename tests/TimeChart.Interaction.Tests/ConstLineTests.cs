/*
 * Checks vertical constant lines through ChartDriver: dragging them with the mouse, moving, hiding
 * and removing them by id, and whether one paints in front of or behind the curve. Each test
 * builds its own driver, whose red curve has y = 2 * i at second i for i = 0..100, and disposes it
 * at the end. Expected times are read back from the bottom axis with XPix and CalcPosPoint before
 * the mouse is driven, so they follow the same pixel mapping the chart uses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DALRIREX.Chart;
using Xunit;

[Collection("WinForms")]
public class ConstLineTests
{
    [Fact]
    public void DraggingAConstLineMovesItAndRaisesConstLineChanged()
    {
        using (var d = new ChartDriver())
        {
            // The fifth argument lets this line follow a drag; the sixth, set on the pinned line,
            // draws it behind the curve, as the last test shows.
            int draggable = d.Chart.AddVerticalConstLine(ChartDriver.T(50), 1, Color.Blue, "drag me", true, false);
            int pinned = d.Chart.AddVerticalConstLine(ChartDriver.T(20), 1, Color.Blue, "pinned", false, true);
            // Repaints and processes pending messages so that the lines are on screen before pixel
            // positions are read and mouse events are sent.
            d.Refresh();
            var changes = new List<ConstLineEventArgs>();
            d.Chart.ConstLineChanged += (s, e) => changes.Add(e);
            var x0 = d.XRange();
            int y = d.Plot.Top + 50;

            int from = d.XPix(ChartDriver.T(50));
            // The expected time is read from the axis at the drop pixel, 70 px right of the line,
            // so the comparison to 9 decimals holds whatever scale the plot has.
            double moved = d.Bottom.CalcPosPoint(from + 70);
            d.Drag(MouseButtons.Left, new Point(from, y), new Point(from + 70, y));
            var e1 = Assert.Single(changes);
            Assert.Equal(draggable, e1.ConstLineID);
            Assert.Equal(moved, e1.Time, 9);

            // The line is now grabbed where it was dropped.
            d.Drag(MouseButtons.Left, new Point(from + 70, y), new Point(from + 20, y));
            // This drag starts at the dropped position, so a second event only arrives if the line
            // is hit there; without it, changes[1] throws.
            Assert.Equal(d.Bottom.CalcPosPoint(from + 20), changes[1].Time, 9);

            // A line without dragging stays, and pressing on it starts no zoom.
            int pinnedPix = d.XPix(ChartDriver.T(20));
            // A diagonal 80 by 80 px drag from empty plot would zoom; an unchanged event count and
            // x range show that the press went to the pinned line.
            d.Drag(MouseButtons.Left, new Point(pinnedPix, y), new Point(pinnedPix + 80, y + 80));
            Assert.Equal(2, changes.Count);
            Assert.Equal(x0, d.XRange());
        }
    }

    [Fact]
    public void ConstLinesAreMovedShownAndRemovedById()
    {
        using (var d = new ChartDriver())
        {
            int id = d.Chart.AddVerticalConstLine(ChartDriver.T(50), 3, Color.Blue, "line", true, false);
            Assert.Equal(new[] { id }, d.Chart.ConstLines);
            d.Chart.MoveVerticalConstLine(id, ChartDriver.T(30));
            int x = d.XPix(ChartDriver.T(30));
            // At second 30 the curve is at 60, so a pixel at value 180 can only be blue if the
            // line is drawn there.
            int y = d.YAxis.CalcYPosValue(180);
            using (var bmp = d.Snapshot())
            {
                Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(x, y).ToArgb());
                // At the old position, second 50, the same row must no longer be blue, so the line
                // moved rather than being drawn twice.
                Assert.NotEqual(Color.Blue.ToArgb(), bmp.GetPixel(d.XPix(ChartDriver.T(50)), y).ToArgb());
            }

            d.Chart.ShowVerticalConstLine(id, false);
            using (var bmp = d.Snapshot())
                Assert.NotEqual(Color.Blue.ToArgb(), bmp.GetPixel(x, y).ToArgb());

            d.Chart.RemoveVerticalConstLine(id);
            Assert.Empty(d.Chart.ConstLines);
            // Once the id is removed, every id-based call throws ArgumentOutOfRangeException,
            // including a move to time 0.
            Assert.Throws<ArgumentOutOfRangeException>(() => d.Chart.MoveVerticalConstLine(id, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => d.Chart.ShowVerticalConstLine(id, true));
            Assert.Throws<ArgumentOutOfRangeException>(() => d.Chart.RemoveVerticalConstLine(id));
        }
    }

    [Fact]
    public void AConstLineDrawnBehindLetsTheCurveShowOnTop()
    {
        using (var d = new ChartDriver())
        {
            // At second 50 the curve value is 2 * 50 = 100, so this point lies on both the 5 px
            // line and the red curve.
            var where = new Point(d.XPix(ChartDriver.T(50)), d.YAxis.CalcYPosValue(100));
            int front = d.Chart.AddVerticalConstLine(ChartDriver.T(50), 5, Color.Blue, "", false, false);
            using (var bmp = d.Snapshot())
                Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(where.X, where.Y).ToArgb());
            d.Chart.RemoveVerticalConstLine(front);
            // With the last argument true, the line is drawn behind, so the same pixel is expected
            // to show the curve; Reddish is used instead of an exact colour match.
            d.Chart.AddVerticalConstLine(ChartDriver.T(50), 5, Color.Blue, "", false, true);
            using (var bmp = d.Snapshot())
                Assert.True(ChartDriver.Reddish(bmp.GetPixel(where.X, where.Y)));
        }
    }
}
