/*
 * Checks time slices and curve slices: adding, reading, changing and removing them by id, resizing
 * a slice by dragging its edge, and how a curve slice is shaded. Slice properties are built from
 * seconds after ChartDriver.Start, so they can be compared exactly with what GetSliceInfo and
 * GetCurveSliceInfo return. Painting is checked by sampling snapshot pixels with Reddish, because
 * curve slices are expected to shade in the red of their curve.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DALRIREX.Chart;
using Xunit;

[Collection("WinForms")]
public class SliceTests
{
    /// <summary>
    /// Only the times vary: fill yellow, pen green, pen width 2 and transparency 30 are fixed, in
    /// the same argument order as the hatched constructor read back below.
    /// </summary>
    static SliceProperties Solid(double from, double to)
    {
        return new SliceProperties(ChartDriver.T(from), ChartDriver.T(to), Color.Yellow, Color.Green, 2, 30);
    }

    [Fact]
    public void SlicesAreAddedReadChangedAndRemoved()
    {
        using (var d = new ChartDriver())
        {
            // The bool marks the slice as resizable, which the drag test relies on; Slices then
            // lists ids in the order they were added.
            int solid = d.Chart.AddSlice(Solid(10, 20), false);
            int hatched = d.Chart.AddSlice(new SliceProperties(ChartDriver.T(30), ChartDriver.T(40), Color.Blue, Color.Black, 1, HatchStyle.Cross, 50), true);
            Assert.Equal(new[] { solid, hatched }, d.Chart.Slices);

            SliceProperties p;
            d.Chart.GetSliceInfo(hatched, out p);
            Assert.Equal(ChartDriver.T(30), p.BeginTime);
            Assert.Equal(ChartDriver.T(40), p.EndTime);
            Assert.Equal(Color.Blue.ToArgb(), p.FillColor.ToArgb());
            Assert.Equal(Color.Black.ToArgb(), p.PenColor.ToArgb());
            Assert.Equal(1, p.PenWidth);
            Assert.Equal(HatchStyle.Cross, p.FillStyle);
            Assert.Equal(50, p.Transparency);

            // SetSliceInfo replaces the whole property set; the transparency 30 read back comes
            // from Solid.
            d.Chart.SetSliceInfo(solid, Solid(12, 25));
            d.Chart.GetSliceInfo(solid, out p);
            Assert.Equal(ChartDriver.T(12), p.BeginTime);
            Assert.Equal(ChartDriver.T(25), p.EndTime);
            Assert.Equal(30, p.Transparency);

            d.Chart.RemoveSlice(solid);
            Assert.Equal(new[] { hatched }, d.Chart.Slices);
            // After removal, each id-based call throws ArgumentOutOfRangeException for the old id.
            Assert.Throws<ArgumentOutOfRangeException>(() => d.Chart.GetSliceInfo(solid, out p));
            Assert.Throws<ArgumentOutOfRangeException>(() => d.Chart.SetSliceInfo(solid, Solid(1, 2)));
            Assert.Throws<ArgumentOutOfRangeException>(() => d.Chart.RemoveSlice(solid));
        }
    }

    [Fact]
    public void DraggingAnEdgeResizesOnlyResizableSlices()
    {
        using (var d = new ChartDriver())
        {
            int fixedSlice = d.Chart.AddSlice(Solid(10, 20), false);
            int resizable = d.Chart.AddSlice(Solid(50, 70), true);
            d.Refresh();
            var changes = new List<SliceEventArgs>();
            d.Chart.SliceChanged += (s, e) => changes.Add(e);
            var x0 = d.XRange();
            // The vertical middle of the plot keeps presses on slice edges away from the axes.
            int y = d.Plot.Top + d.Plot.Height / 2;

            int endPix = d.XPix(ChartDriver.T(70));
            // The expected end is read from the axis 60 px right of the old end pixel at second
            // 70.
            double newEnd = d.Bottom.CalcPosPoint(endPix + 60);
            d.Drag(MouseButtons.Left, new Point(endPix, y), new Point(endPix + 60, y));

            SliceProperties p;
            d.Chart.GetSliceInfo(resizable, out p);
            // Begin stays at second 50, and only the dragged end moves.
            Assert.Equal(ChartDriver.T(50), p.BeginTime);
            Assert.Equal(newEnd, p.EndTime, 9);
            var e1 = Assert.Single(changes);
            Assert.Equal(resizable, e1.SliceID);
            Assert.Equal(ChartDriver.T(50), e1.BeginTime);
            Assert.Equal(newEnd, e1.EndTime, 9);

            // An edge of a fixed slice neither moves nor starts a zoom.
            int startPix = d.XPix(ChartDriver.T(10));
            // An 80 by 80 px diagonal drag from the fixed slice's start edge; an unchanged begin,
            // one event and an unchanged x range show that it neither resized nor zoomed.
            d.Drag(MouseButtons.Left, new Point(startPix, y), new Point(startPix + 80, y + 80));
            d.Chart.GetSliceInfo(fixedSlice, out p);
            Assert.Equal(ChartDriver.T(10), p.BeginTime);
            Assert.Single(changes);
            Assert.Equal(x0, d.XRange());
        }
    }

    [Fact]
    public void CurveSlicesAreAddedReadChangedAndRemoved()
    {
        using (var d = new ChartDriver())
        {
            int a = d.Chart.AddCurveSlice(Solid(10, 20), d.CurveId);
            // Begin and end are passed reversed here, 40 before 30.
            int b = d.Chart.AddCurveSlice(new SliceProperties(ChartDriver.T(40), ChartDriver.T(30), Color.Blue, Color.Black, 1, HatchStyle.Cross, 50), d.CurveId);
            Assert.Equal(new[] { a, b }, d.Chart.CurveSlices);

            SliceProperties p;
            d.Chart.GetCurveSliceInfo(b, out p);
            // Start and end come back in order.
            Assert.Equal(ChartDriver.T(30), p.BeginTime);
            Assert.Equal(ChartDriver.T(40), p.EndTime);
            // A hatch style makes Solid false, and setting Solid(60, 65) below turns it back to
            // true.
            Assert.False(p.Solid);
            Assert.Equal(HatchStyle.Cross, p.FillStyle);
            Assert.Equal(50, p.Transparency);

            d.Chart.SetCurveSliceInfo(b, Solid(60, 65));
            d.Chart.GetCurveSliceInfo(b, out p);
            Assert.Equal(ChartDriver.T(60), p.BeginTime);
            Assert.True(p.Solid);

            d.Chart.RemoveCurveSlice(a);
            Assert.Equal(new[] { b }, d.Chart.CurveSlices);
            Assert.Throws<ArgumentOutOfRangeException>(() => d.Chart.GetCurveSliceInfo(a, out p));
            Assert.Throws<ArgumentOutOfRangeException>(() => d.Chart.SetCurveSliceInfo(a, Solid(1, 2)));
            // SetCurveSliceVisible also rejects a removed id.
            Assert.Throws<ArgumentOutOfRangeException>(() => d.Chart.SetCurveSliceVisible(a, false));
            Assert.Throws<ArgumentOutOfRangeException>(() => d.Chart.RemoveCurveSlice(a));
        }
    }

    [Fact]
    public void ACurveSliceShadesItsCurvesAxisAndHidesWithIt()
    {
        using (var d = new ChartDriver())
        {
            int slice = d.Chart.AddCurveSlice(Solid(20, 40), d.CurveId);
            // Inside the slice, well above the curve, and the same height outside the slice.
            int y = d.YAxis.CalcYPosValue(180);
            // At seconds 30 and 60 the curve is at 60 and 120, both below 180, so these pixels
            // sample the shading and not the curve line.
            var inside = new Point(d.XPix(ChartDriver.T(30)), y);
            var outside = new Point(d.XPix(ChartDriver.T(60)), y);

            using (var bmp = d.Snapshot())
            {
                // Inside the slice the shading is reddish even though Solid's fill is yellow; at
                // second 60 there is none.
                Assert.True(ChartDriver.Reddish(bmp.GetPixel(inside.X, inside.Y)));
                Assert.False(ChartDriver.Reddish(bmp.GetPixel(outside.X, outside.Y)));
            }

            d.Chart.SetCurveSliceVisible(slice, false);
            using (var bmp = d.Snapshot())
                Assert.False(ChartDriver.Reddish(bmp.GetPixel(inside.X, inside.Y)));

            d.Chart.SetCurveSliceVisible(slice, true);
            // Hiding the curve also hides its visible slice while HideCurveSliceWithCurve is still
            // unchanged.
            d.Chart.SetCurveVisible(d.CurveId, false);
            using (var bmp = d.Snapshot())
                Assert.False(ChartDriver.Reddish(bmp.GetPixel(inside.X, inside.Y)));

            // With HideCurveSliceWithCurve false, a slice on the hidden curve shades again.
            d.Chart.HideCurveSliceWithCurve = false;
            d.Chart.AddCurveSlice(Solid(20, 40), d.CurveId);
            using (var bmp = d.Snapshot())
                Assert.True(ChartDriver.Reddish(bmp.GetPixel(inside.X, inside.Y)));

            // A slice lying inside a longer one leaves the whole longer span shaded.
            d.Chart.AddCurveSlice(Solid(50, 90), d.CurveId);
            // The 60 to 70 slice lies inside 50 to 90, and sampling at second 80, outside the
            // short one, checks that the long span keeps its shading.
            d.Chart.AddCurveSlice(Solid(60, 70), d.CurveId);
            using (var bmp = d.Snapshot())
                Assert.True(ChartDriver.Reddish(bmp.GetPixel(d.XPix(ChartDriver.T(80)), y)));
        }
    }
}
