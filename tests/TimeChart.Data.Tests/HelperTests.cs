/*
 * Tests the chart library's helper types. These are a two-way map whose reverse lookup goes by
 * instance, a binary search that returns runs of equal values, and the thinning line series
 * FasterLine. Slice properties and their ordering, placement of the scooter label, and the
 * coordinator that erases and redraws temporary renderers are also covered. Drawing tests paint a
 * real TChart onto an off-screen bitmap. DrawnIndices overrides DrawValue to record which point
 * indices reached the drawing code. The small helpers at the end build ValueLists and IndexRanges
 * and supply the comparer and renderer stubs used by the tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DALRIREX.Chart;
using libTeeChart;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Xunit;

public class HelperTests
{
    [Fact]
    public void BiDirectionalMapFindsKeysByValueReference()
    {
        // The reverse lookup matches a value by its instance, so each value here is built as a
        // fresh string object instead of a literal.
        var map = new BiDirectionalMap<int, string>();
        string a = new string('a', 2), b = new string('b', 2);
        map.Add(1, a);
        map.Add(2, b);
        int key;

        Assert.True(map.TryGetFirstKey(b, out key));
        Assert.Equal(2, key);
        // A second "aa" object has the same text as a but is a different instance, so it is not
        // found.
        Assert.False(map.TryGetFirstKey(new string('a', 2), out key));
        // The ICompareSingle overload matches by whatever the comparer decides; SameText compares
        // text with ==, so b is found by content.
        Assert.True(map.TryGetFirstKey(new SameText("bb"), out key));
        Assert.Equal(2, key);

        string c = new string('c', 2);
        // Overwriting key 1 through the indexer also drops the reverse entry for a, which is why a
        // is no longer found.
        map[1] = c;
        Assert.False(map.TryGetFirstKey(a, out key));
        Assert.True(map.TryGetFirstKey(c, out key));
        Assert.Equal(1, key);
        map[2] = b;
        Assert.True(map.TryGetFirstKey(b, out key));

        // Removing a pair needs both parts to match: key 2 holds b, so (2, a) removes nothing and
        // returns false.
        Assert.False(map.Remove(new KeyValuePair<int, string>(2, a)));
        Assert.True(map.Remove(new KeyValuePair<int, string>(2, b)));
        Assert.False(map.TryGetFirstKey(b, out key));
        Assert.True(map.Remove(1));
        Assert.False(map.TryGetFirstKey(c, out key));
        map.Add(3, a);
        map.Clear();
        Assert.False(map.TryGetFirstKey(a, out key));

        // One instance sits under one key only.
        map.Add(3, a);
        Assert.Throws<ArgumentException>(() => map.Add(4, a));
    }

    [Fact]
    public void FindRangeGivesTheRunOfEqualValuesOrTheInsertionPoint()
    {
        // Indices 0..5 hold 1, 2, 2, 2, 3, 5; a found value gives its first index and run length,
        // a missing one gives count 0 at the index where it would be inserted.
        var values = Values(1, 2, 2, 2, 3, 5);
        Assert.Equal(Range(1, 3), BinSearch.FindRange(values, new ValueCompare(2)));
        Assert.Equal(Range(0, 1), BinSearch.FindRange(values, new ValueCompare(1)));
        Assert.Equal(Range(5, 1), BinSearch.FindRange(values, new ValueCompare(5)));
        // 4 is absent and would go before 5 at index 5, giving (5, 0).
        Assert.Equal(Range(5, 0), BinSearch.FindRange(values, new ValueCompare(4)));
        Assert.Equal(Range(0, 0), BinSearch.FindRange(values, new ValueCompare(0)));
        // A value above every element gives the end position, 6, with count 0.
        Assert.Equal(Range(6, 0), BinSearch.FindRange(values, new ValueCompare(9)));
        Assert.Equal(Range(0, 0), BinSearch.FindRange(Values(), new ValueCompare(1)));
        Assert.Equal(Range(0, 3), BinSearch.FindRange(Values(7, 7, 7), new ValueCompare(7)));
    }

    [Fact]
    public void FasterLineDrawsBothPointsAtAGapWhenStriding()
    {
        using (var chart = new TChart())
        {
            // Steps of 1 +- 5% are no gaps; the jump from 502 to 700 is one.
            var line = new DrawnIndices(chart.Chart) { SamplingTime = 1 };
            // The x steps alternate 1.05 and 0.95, each within 5 % of the sampling time 1, for
            // indices 0..502.
            for (int i = 0; i < 503; i++)
                line.Add(i + (i % 2) * 0.05, 0);
            // These points, at x 700..1199, take indices 503..1002, so the gap lies between
            // indices 502 and 503.
            for (int i = 0; i < 500; i++)
                line.Add(700 + i, 0);

            // 1200 x units on 200 px give windows of 5 points, drawn from 1, 6, ... 501. Both
            // points at the gap are drawn, and the windows go on after them.
            var drawn = line.Paint(chart);
            Assert.Equal(new[] { 1, 6, 11 }, drawn.Take(3));
            Assert.Equal(new[] { 501, 503, 504, 505, 510 }, drawn.Where(i => i > 500 && i <= 510));
            // The recorded indices must ascend, so no segment is drawn backwards in x.
            Assert.Equal(drawn.OrderBy(i => i), drawn);

            // Dropping the oldest point moves the gap down by one.
            line.Delete(0);
            drawn = line.Paint(chart);
            // After the delete, the stride of 5 resumes after the gap as 504, 509 instead of 505,
            // 510.
            Assert.Equal(new[] { 501, 502, 503, 504, 509 }, drawn.Where(i => i > 500 && i <= 510));
        }
    }

    [Fact]
    public void FasterLineDrawsEachVisiblePointOnceInOrder()
    {
        using (var chart = new TChart())
        {
            // Without a sampling time no step is a gap.
            var line = new DrawnIndices(chart.Chart);
            for (int i = 0; i < 10; i++)
                line.Add(i, 0);
            // Point 0 is never recorded by DrawValue, so ten points give indices 1..9.
            Assert.Equal(Enumerable.Range(1, 9), line.Paint(chart));

            // Gaps at index 20 and 80 lie before and after the visible x range 40..60.
            line.Clear();
            line.SamplingTime = 1;
            for (int i = 0; i < 100; i++)
                line.Add(i + (i >= 20 ? 5 : 0) + (i >= 80 ? 5 : 0), 0);
            chart.Axes.Bottom.SetMinMax(40, 60);
            var drawn = line.Paint(chart);
            // The drawn indices form one unbroken run starting at 35, the first point in view.
            Assert.Equal(Enumerable.Range(35, drawn.Count), drawn);
            // The last index may be 55, the last point in view, or 56, one point beyond the right
            // edge.
            Assert.InRange(drawn.Last(), 55, 56);
        }
    }

    [Fact]
    public void PartsMadeWithoutAChartWorkOnceAddedOrDisposed()
    {
        using (var chart = new TChart())
        {
            // The series gets points and is cleared before it has a chart, and is attached only
            // afterwards; the test passes if drawing then throws nothing.
            var line = new FasterLine();
            line.Add(0, 1);
            line.Clear();
            line.Add(0, 1);
            line.Add(1, 2);
            line.Chart = chart.Chart;
            using (var bmp = new Bitmap(200, 100))
            using (var g = Graphics.FromImage(bmp))
                chart.Draw(g);
        }
        // A scooter that is never used must dispose without errors.
        new CustomScooter().Dispose();
    }

    [Fact]
    public void CurveSlicePropertiesKeepPenAndFillColourApart()
    {
        using (var chart = new CustomTeeChart())
        {
            ICurveSlice slice = new CustomCurveSliceManager().CreateCurveSlice(chart, null);
            slice.SetProperties(new SliceProperties(1, 2, Color.Yellow, Color.Green, 2, 30));
            var properties = slice.GetProperties();
            // Colours are compared by ToArgb because Color equality also compares whether a colour
            // is named, not just its ARGB value.
            Assert.Equal(Color.Yellow.ToArgb(), properties.FillColor.ToArgb());
            Assert.Equal(Color.Green.ToArgb(), properties.PenColor.ToArgb());
        }
    }

    [Fact]
    public void AChartWithoutAnyAreaStillPaints()
    {
        // As in a minimized window: the control has no area, and its chart is painted anyway.
        using (var chart = new TimeChart { Width = 0, Height = 0 })
        {
            using (var bmp = new Bitmap(10, 10))
            using (var g = Graphics.FromImage(bmp))
                typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(chart.TeeChart, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 10, 10)) });
        }
    }

    [Fact]
    public void FasterLineCachesMinAndMaxOverFiniteNonNullValues()
    {
        // With no points, MaxYValue gives 0.
        var line = new FasterLine(new TChart().Chart) { TreatNulls = TreatNullsStyle.DoNotPaint };
        Assert.Equal(0, line.MaxYValue());
        line.Add(0, 5);
        line.Add(1, -2);
        line.Add(2, double.PositiveInfinity);
        line.Add(DateTime.FromOADate(3), null);
        line.Add(4, 3);
        // Infinity and the null point are left out, so the cached range over 5, -2, 3 is -2..5.
        Assert.Equal(new[] { -2.0, 5.0 }, new[] { line.MinYValue(), line.MaxYValue() });

        line.Add(5, 9);
        Assert.Equal(9, line.MaxYValue());
        line.Delete(5);
        line.Delete(1);
        // Deleting index 5 (the 9) and then index 1 (the -2) leaves 5, infinity, null and 3, so
        // the range is 3..5.
        Assert.Equal(new[] { 3.0, 5.0 }, new[] { line.MinYValue(), line.MaxYValue() });

        // Values changed behind the series' back show only after InvalidateCache.
        line.YValues.Value[0] = 100;
        Assert.Equal(5, line.MaxYValue());
        line.InvalidateCache();
        Assert.Equal(100, line.MaxYValue());

        line.Clear();
        Assert.Equal(new[] { 0.0, 0.0 }, new[] { line.MinYValue(), line.MaxYValue() });
    }

    [Fact]
    public void ScooterLabelSitsOnTheBottomEdgeAndFlipsAtTheRight()
    {
        using (var host = new Host())
        {
            // Draw first so the draw area and axes have positions before labels are placed.
            host.Chart.TeeChart.Draw();
            var area = host.Chart.GetDrawArea();
            var g = host.Chart.TeeChart.Graphics3D;
            double x = Host.T0.ToOADate();

            // The label starts 2 px right of the given x and its bottom lies on the draw area's
            // bottom edge.
            Rectangle mid = ScooterTools.DrawLabel(x, area.Left + 100, host.Chart, g, null, Color.Black).Value;
            Assert.Equal(area.Left + 102, mid.X);
            Assert.Equal(area.Bottom, mid.Bottom);

            // Near the right edge the label flips to the left of x, with its right edge at x and
            // its size unchanged.
            Rectangle edge = ScooterTools.DrawLabel(x, area.Right - 5, host.Chart, g, null, Color.Black).Value;
            Assert.Equal(area.Right - 5, edge.Right);
            Assert.Equal(mid.Size, edge.Size);

            // At or left of the area's left edge no label is drawn and the result is null.
            Assert.Null(ScooterTools.DrawLabel(x, area.Left, host.Chart, g, null, Color.Black));
            Assert.Null(ScooterTools.DrawLabel(x, area.Left - 30, host.Chart, g, null, Color.Black));
        }
    }

    [Fact]
    public void SliceIndicesSortByStartThenEndWithNullFirst()
    {
        var list = new List<SliceIndices>
        {
            new SliceIndices { Start = 5, End = 6 },
            new SliceIndices { Start = 1, End = 9 },
            null,
            new SliceIndices { Start = 1, End = 3 },
        };
        // Null sorts first, then entries ascend by Start and, for equal Start, by End.
        list.Sort(SliceIndices.Comparer);
        Assert.Null(list[0]);
        Assert.Equal(new[] { "1-3", "1-9", "5-6" }, list.Skip(1).Select(s => s.Start + "-" + s.End));
    }

    [Fact]
    public void TempRenderersEraseThenRenderByZThenAge()
    {
        var log = new List<string>();
        var coordinator = new TimeChart.TempRenderingCoordinator();
        var top1 = new Renderer("top1", log);
        var low1 = new Renderer("low1", log);
        var top2 = new Renderer("top2", log);
        var low2 = new Renderer("low2", log);
        coordinator.Add(top1, 100);
        coordinator.Add(low1, 0);
        coordinator.Add(top2, 100);
        coordinator.Add(low2, 0);

        coordinator.RerenderAll(Point.Empty, null);
        // Every renderer is erased before any is rendered, and both passes run from low z to high,
        // in adding order for equal z.
        Assert.Equal(new[] { "-low1", "-low2", "-top1", "-top2", "+low1", "+low2", "+top1", "+top2" }, log);

        log.Clear();
        // Remove reports whether the renderer was present, so a second removal returns false.
        Assert.True(coordinator.Remove(low1));
        Assert.False(coordinator.Remove(low1));
        coordinator.Add(low1, 0);
        coordinator.RerenderAll(Point.Empty, null);
        // Re-adding low1 places it after low2 within z 0, so order among equal z follows the time
        // of adding.
        Assert.Equal(new[] { "+low2", "+low1", "+top1", "+top2" }, log.Where(s => s[0] == '+'));
    }

    static IndexRange Range(int first, int count)
    {
        return new IndexRange { First = first, Count = count };
    }

    /// <summary>
    /// Builds a Series with one point per x (y 0) and returns its x list, which FindRange searches.
    /// </summary>
    static ValueList Values(params double[] xs)
    {
        var series = new Series();
        foreach (double x in xs)
            series.Add(x, 0);
        return series.XValues;
    }

    class SameText : ICompareSingle<string>
    {
        readonly string m_Text;
        public SameText(string text) { m_Text = text; }
        /// <summary>
        /// Gives 0 on equal text and 1 otherwise; it never gives a negative result.
        /// </summary>
        public int Compare(string val) { return val == m_Text ? 0 : 1; }
    }

    class Renderer : ITempRenderer
    {
        readonly string m_Name;
        readonly List<string> m_Log;
        public Renderer(string name, List<string> log) { m_Name = name; m_Log = log; }
        /// <summary>
        /// Both methods append to a shared log, "-" for erase and "+" for render, so tests can
        /// check the call order.
        /// </summary>
        public void Erase(Point p, DoubleBufferer b) { m_Log.Add("-" + m_Name); }
        public void Render(Point p, DoubleBufferer b) { m_Log.Add("+" + m_Name); }
    }

    /// <summary>A FasterLine that records the indices it draws.</summary>
    class DrawnIndices : FasterLine
    {
        /// <summary>
        /// The drawn indices of the most recent Paint call.
        /// </summary>
        readonly List<int> m_Drawn = new List<int>();
        public DrawnIndices(Chart chart) : base(chart) { }

        protected override void DrawValue(int index)
        {
            // Records the index before the base drawing, so an index is listed even if the base
            // call throws.
            m_Drawn.Add(index);
            base.DrawValue(index);
        }

        /// <summary>Paints the chart on a 200 px wide bitmap and returns the drawn indices.</summary>
        public List<int> Paint(TChart chart)
        {
            // Cleared on each call so the result holds only this painting.
            m_Drawn.Clear();
            chart.Width = 200;
            chart.Height = 100;
            using (var bmp = new Bitmap(200, 100))
            using (var g = Graphics.FromImage(bmp))
                chart.Draw(g);
            // A copy is returned, so a later Paint does not change lists already handed out.
            return new List<int>(m_Drawn);
        }
    }
}
