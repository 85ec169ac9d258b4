/*
 * Runs the IChartControl interface of a TimeChart hosted in a shown Form, as a program would use
 * it. The tests cover y axes and curves addressed by integer ids, their properties and events, and
 * refusal of unknown ids. Adding, trimming and clearing data are exercised, along with fitting and
 * following of scales, stacking, slices that exclude bad data from fits, and layout held back
 * between BeginChanges and EndChanges. Each test builds its axes and curves through the interface,
 * then checks results through the interface or through the underlying TeeChart series. Xs and Ys
 * read a series by title, and Near compares doubles within 1e-9.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using DALRIREX.Chart;
using libTeeChart;
using Xunit;

public class JobTests
{
    [Fact]
    public void YAxesAreCreatedSetAndRemovedById()
    {
        using (var host = new Host())
        {
            IChartControl c = host.Chart;
            int left = c.CreateYaxis("Temperature", DockPosition.left);
            int right = c.CreateYaxis("Pressure", DockPosition.right);
            int a = c.CreateCurve(left, "a", Color.Red);
            int b = c.CreateCurve(right, "b", Color.Blue);

            // The first two y axes get ids 3 and 4.
            Assert.Equal(new[] { 3, 4 }, c.Axes.OrderBy(i => i));
            // Orientation is 1 for the x axis and 0 for a y axis.
            Assert.Equal(1, c.GetAxisOrientation(c.GetXaxisID));
            Assert.Equal(0, c.GetAxisOrientation(right));
            Assert.Equal(new[] { b }, c.GetAllCurves(right));
            Assert.Equal("Pressure", c.GetYScaleName(right));
            c.SetYScaleName(left, "T");
            Assert.Equal("T", c.GetYScaleName(left));

            Assert.Equal(DockPosition.right, c.GetDockPosition(right));
            c.SetDockPosition(right, DockPosition.left);
            Assert.Equal(DockPosition.left, c.GetDockPosition(right));
            // Moving the right axis to the left leaves the other axis's side unchanged.
            Assert.Equal(DockPosition.left, c.GetDockPosition(left));

            c.SetAxisColor(left, Color.Green);
            Color color;
            c.GetAxisColor(left, out color);
            Assert.Equal(Color.Green, color);
            c.GetAxisColor(right, out color);
            // A colour set on one axis does not spread to the other.
            Assert.NotEqual(Color.Green, color);

            c.SetGridLines(left, true);
            Assert.True(c.GetGridLines(left));
            Assert.False(c.GetGridLines(right));

            // A new axis starts with AutoFormat off and 0 decimals.
            Assert.False(c.GetAutoFormat(left));
            c.SetAutoFormat(left, true);
            Assert.True(c.GetAutoFormat(left));
            c.SetDecimal(right, 3);
            Assert.Equal(3, c.GetDecimal(right));
            Assert.Equal(Format.Normal, c.GetFormat(right));
            c.SetFormat(right, Format.Science);
            Assert.Equal(Format.Science, c.GetFormat(right));
            // Changing the format keeps the decimals set earlier.
            Assert.Equal(3, c.GetDecimal(right));
            Assert.Equal(0, c.GetDecimal(left));

            // With HideEmptyAxis the axis follows the visibility of its curves.
            c.HideEmptyAxis = true;
            c.SetCurveVisible(b, false);
            // With HideEmptyAxis, hiding the axis's only curve hides the axis, and showing it
            // shows the axis again.
            Assert.False(c.GetAxisVisible(right));
            c.SetCurveVisible(b, true);
            Assert.True(c.GetAxisVisible(right));
            c.SetAxisVisible(left, false);
            Assert.False(c.GetAxisVisible(left));

            // Curves of a removed axis are switched off until they get another axis.
            c.RemoveYaxis(right);
            Assert.Equal(new[] { left }, c.Axes);
            Assert.False(c.GetCurveVisible(b));
            c.SetAxis(b, left);
            Assert.Equal(left, c.GetAxis(b));
            // Moving the curve to a living axis shows it again.
            Assert.True(c.GetCurveVisible(b));
            Assert.Equal(new[] { a, b }, c.GetAllCurves(left).OrderBy(i => i));

            c.RemoveAllYaxis();
            Assert.Empty(c.Axes);
            // After all y axes are removed, ids start again at 3.
            Assert.Equal(3, c.CreateYaxis("again", DockPosition.right));
        }
    }

    [Fact]
    public void CurvesAreCreatedInThreeFormsAndSetById()
    {
        using (var host = new Host())
        {
            IChartControl c = host.Chart;
            int axis = c.CreateYaxis("A", DockPosition.left);
            int other = c.CreateYaxis("B", DockPosition.right);
            int plain = c.CreateCurve(axis, "plain", Color.Red);
            // A double argument is a sampling time in x units, taken as it is.
            int strided = c.CreateCurve(axis, "strided", Color.Green, 0.5);
            int sampled = c.CreateCurve(other, "sampled", Color.Blue, TimeSpan.FromSeconds(1));
            // The int argument is the pointer size of a point-style curve, read back as 4 below.
            int dots = host.Chart.CreateCurve(other, "dots", 4, Color.Black);

            Assert.Equal(new[] { plain, strided, sampled, dots }, c.Curves.OrderBy(i => i));
            Assert.Equal(4, c.Curves.Distinct().Count());
            // A curve made without a sampling time has SamplingTime -1.
            Assert.Equal(-1, ((FasterLine)host.Line("plain")).SamplingTime);
            Assert.Equal(0.5, ((FasterLine)host.Line("strided")).SamplingTime);
            // A TimeSpan is converted to days, the OLE date unit of the x axis: 1 s gives 1/86400.
            Assert.Equal(1 / 86400.0, ((FasterLine)host.Line("sampled")).SamplingTime, 10);

            var colorEvents = new List<string>();
            var visibilityEvents = new List<string>();
            var properties = new List<Property>();
            c.CurveColorChanged += (s, e) => colorEvents.Add(e.CurveId + ":" + e.Color.Name);
            c.CurveVisibilityChanged += (s, e) => visibilityEvents.Add(e.CurveId + ":" + e.IsVisible);
            c.PropertyChanged += (s, e) => properties.Add(e.Property);

            c.SetCurveColor(strided, Color.Orange);
            Color color;
            c.GetCurveColor(strided, out color);
            Assert.Equal(Color.Orange, color);
            c.GetCurveColor(plain, out color);
            Assert.Equal(Color.Red, color);
            // Only the curve whose colour changed raises CurveColorChanged.
            Assert.Equal(new[] { strided + ":Orange" }, colorEvents);

            c.SetCurveStyle(plain, 3, DashStyle.Dash);
            int width;
            DashStyle style;
            c.GetCurveStyle(plain, out width, out style);
            Assert.Equal(3, width);
            Assert.Equal(DashStyle.Dash, style);

            c.SetCurveName(sampled, "renamed", "tip");
            Assert.Equal("renamed", c.GetCurveName(sampled));
            Assert.Equal("plain", c.GetCurveName(plain));

            c.SetCurveVisible(plain, false);
            c.SetCurveVisible(plain, false);
            Assert.False(c.GetCurveVisible(plain));
            Assert.True(c.GetCurveVisible(strided));
            // Hiding an already hidden curve raises no second visibility event.
            Assert.Equal(new[] { plain + ":False" }, visibilityEvents);

            c.Stairs = true;
            // Setting Stairs on the control sets it on every curve; SetStairs then overrides one
            // curve.
            Assert.True(c.GetStairs(plain) && c.GetStairs(sampled));
            c.SetStairs(plain, false);
            Assert.False(c.GetStairs(plain));
            Assert.True(c.GetStairs(strided));
            c.DrawAllPoints = false;
            Assert.False(((FasterLine)host.Line("strided")).DrawAllPoints);
            // Stairs and DrawAllPoints each raise PropertyChanged with Property.Other.
            Assert.Equal("Other Other", string.Join(" ", properties));

            int size;
            bool pointerVisible;
            c.GetCurvePointerSize(dots, out size);
            Assert.Equal(4, size);
            c.SetCurvePointerSize(dots, 6);
            c.SetCurvePointerVisible(dots, false);
            c.GetCurvePointerSize(dots, out size);
            c.GetCurvePointerVisible(dots, out pointerVisible);
            Assert.Equal(6, size);
            Assert.False(pointerVisible);
            // plain has no pointer, so setting its pointer size is refused.
            Assert.Throws<ArgumentOutOfRangeException>(() => c.SetCurvePointerSize(plain, 2));

            Assert.Equal(other, c.GetAxis(sampled));
            c.SetAxis(sampled, axis);
            Assert.Equal(axis, c.GetAxis(sampled));
            Assert.Equal(new[] { dots }, c.GetAllCurves(other));

            c.RemoveCurve(strided);
            Assert.Equal(new[] { plain, sampled, dots }, c.Curves.OrderBy(i => i));
            // After RemoveCurve the id is unknown and lookups by it throw.
            Assert.Throws<ArgumentOutOfRangeException>(() => c.GetCurveName(strided));
        }
    }

    [Fact]
    public void UnknownAxisAndCurveIdsAreRefused()
    {
        using (var host = new Host())
        {
            IChartControl c = host.Chart;
            int axis = c.CreateYaxis("A", DockPosition.left);
            int curve = c.CreateCurve(axis, "a", Color.Red);
            double min, max;
            Color color;
            // No axis or curve has id 99.
            const int bad = 99;

            Assert.Throws<ArgumentOutOfRangeException>(() => c.RemoveYaxis(bad));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.SetYScaleRange(bad, 0, 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.GetYScaleRange(bad, out min, out max));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.GetYScaleDataRange(bad, out min, out max));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.FitYScaleToXViewRange(bad));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.GetYScaleName(bad));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.SetAxisColor(bad, Color.Red));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.GetDockPosition(bad));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.SetGridLines(bad, true));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.GetAllCurves(bad));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.GetAxisOrientation(bad));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.GetFormat(bad));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.GetDecimal(bad));
            // Assert.Throws needs the exact type, so GetAutoFormat must throw ArgumentException
            // itself and not its ArgumentOutOfRangeException subclass.
            Assert.Throws<ArgumentException>(() => c.GetAutoFormat(bad));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.CreateCurve(bad, "x", Color.Red));

            Assert.Throws<ArgumentOutOfRangeException>(() => c.RemoveCurve(bad));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.SetCurveColor(bad, Color.Red));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.GetCurveColor(bad, out color));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.SetCurveVisible(bad, true));
            Assert.Throws<ArgumentOutOfRangeException>(() => c.ClearDatePoints(bad));
            // Stairs and data adding refuse an unknown curve with KeyNotFoundException instead of
            // ArgumentOutOfRangeException.
            Assert.Throws<KeyNotFoundException>(() => c.GetStairs(bad));
            Assert.Throws<KeyNotFoundException>(() => c.DateTimeAdd(bad, Host.T0, 1.0, false));
            Assert.Throws<KeyNotFoundException>(() => c.DateTimeAdd(bad, Host.Times(2), new[] { 1.0, 2.0 }, false));
            // GetAxis reports an unknown curve with -1 instead of throwing.
            Assert.Equal(-1, c.GetAxis(bad));

            // Nothing of the refused calls is left behind.
            Assert.Equal(new[] { axis }, c.Axes);
            Assert.Equal(new[] { curve }, c.Curves);
        }
    }

    [Fact]
    public void DataIsAddedTrimmedAndCleared()
    {
        using (var host = new Host())
        {
            IChartControl c = host.Chart;
            int axis = c.CreateYaxis("A", DockPosition.left);
            int d = c.CreateCurve(axis, "d", Color.Red);
            int f = c.CreateCurve(axis, "f", Color.Green);
            int i = c.CreateCurve(axis, "i", Color.Blue);
            int l = c.CreateCurve(axis, "l", Color.Black);
            // Four times at 0, 60, 120 and 180 s after T0.
            var times = Host.Times(4);

            // The overloads for double, float, int and long values all store doubles; trend data
            // sets the chart type to Trend.
            c.DateTimeAdd(d, times, new[] { 1.0, 2.0, double.NaN, 4.0 }, false);
            c.DateTimeAdd(f, times, new[] { 1f, 2f, 3f, 4f }, false);
            c.DateTimeAdd(i, times, new[] { 10, 20, 30, 40 }, false);
            c.DateTimeAdd(l, times, new[] { 100L, 200L, 300L, 400L }, false);
            Assert.Equal(TimeChart.ChartType.Trend, host.Chart.ChartDataType);
            Assert.Equal(new[] { 1.0, 2.0, 3.0, 4.0 }, Ys(host, "f"));
            Assert.Equal(new[] { 10.0, 20.0, 30.0, 40.0 }, Ys(host, "i"));
            Assert.Equal(new[] { 100.0, 200.0, 300.0, 400.0 }, Ys(host, "l"));
            Assert.Equal(times.Select(t => t.ToOADate()), Xs(host, "l"));

            // NaN is left out and a null point 1 ms before the next value breaks the line.
            var line = host.Line("d");
            Assert.Equal(4, line.Count);
            Assert.True(line.IsNull(2));
            // The NaN slot holds a null point at times[3] minus 1 ms, compared to 10 decimal
            // places.
            Assert.Equal(times[3].AddMilliseconds(-1).ToOADate(), line.XValues[2], 10);
            Assert.Equal(4.0, line.YValues[3]);

            // A new line starts with a null point; a single point can start one too.
            c.DateTimeAdd(f, Host.Times(2, 60, 600), new[] { 5f, 6f }, true);
            c.DateTimeAdd(i, Host.T0.AddHours(1), 50, true);
            // f had 4 points; a null point plus 2 new ones make 7, with the null at index 4.
            Assert.Equal(7, host.Line("f").Count);
            Assert.True(host.Line("f").IsNull(4));
            Assert.Equal(6, host.Line("i").Count);
            Assert.True(host.Line("i").IsNull(4));
            // i had 4 points; a null point and the single new value make 6.
            Assert.Equal(50.0, host.Line("i").YValues[5]);

            // The oldest points go when a curve would hold more than NumberOfDataPoints.
            c.NumberOfDataPoints = 5;
            // l had 4 points; 3 more make 7, above the limit of 5, so the two oldest (100, 200)
            // go.
            c.DateTimeAdd(l, Host.Times(3, 60, 1200), new[] { 500L, 600L, 700L }, false);
            Assert.Equal(new[] { 300.0, 400.0, 500.0, 600.0, 700.0 }, Ys(host, "l"));
            c.DateTimeAdd(l, Host.T0.AddHours(2), 800, false);
            // One more point pushes out 300.
            Assert.Equal(new[] { 400.0, 500.0, 600.0, 700.0, 800.0 }, Ys(host, "l"));

            c.ClearDatePoints(l);
            Assert.Equal(0, host.Line("l").Count);
            Assert.Equal(6, host.Line("i").Count);
            c.ClearDataPoints();
            // ClearDataPoints empties every curve but keeps the curves themselves, as the next
            // assertion shows.
            Assert.True(c.Curves.All(id => host.Line(c.GetCurveName(id)).Count == 0));
            // With no data left, the chart type returns to None.
            Assert.Equal(TimeChart.ChartType.None, host.Chart.ChartDataType);

            // Numeric x values make an XY plot, which then refuses trend data.
            c.DataAddGeneric(d, new[] { 1.0, 2.0, 3.0 }, new[] { 7, 8, 9 }, false);
            Assert.Equal(TimeChart.ChartType.XYPlot, host.Chart.ChartDataType);
            Assert.Equal(new[] { d, f, i, l }, c.Curves.OrderBy(id => id));
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, Xs(host, "d"));
            Assert.Equal(new[] { 7.0, 8.0, 9.0 }, Ys(host, "d"));
            // Once the chart is an XY plot, trend data is refused.
            Assert.Throws<ArgumentException>(() => c.DateTimeAdd(f, times, new[] { 1.0, 2.0, 3.0, 4.0 }, false));
            // Mismatched x and y lengths are refused.
            Assert.Throws<ArgumentException>(() => c.DataAddGeneric(f, new[] { 1.0 }, new[] { 1.0, 2.0 }, false));
        }
    }

    [Fact]
    public void ACurveTrimmedAfterAGapIsStillDrawnInXOrder()
    {
        using (var host = new Host())
        {
            IChartControl c = host.Chart;
            int axis = c.CreateYaxis("A", DockPosition.left);
            // Sampled every 1 s, so a longer step counts as a gap.
            int curve = c.CreateCurve(axis, "a", Color.Red, TimeSpan.FromSeconds(1));
            // 200 zero values at 0..199 s.
            c.DateTimeAdd(curve, Host.Times(200, 1), new double[200], false);
            c.NumberOfDataPoints = 250;
            // After a gap, a step from 0 up to 100 at its 25th second; 51 old points make room.
            c.DateTimeAdd(curve, Host.Times(100, 1, 1000), Enumerable.Range(0, 100).Select(i => i < 25 ? 0.0 : 100.0).ToArray(), true);
            c.SetYScaleRange(axis, -10, 110);
            // The view spans 990..1100 s, so the new part from 1000 s is on screen.
            c.SetXScaleRange(Host.T0.AddSeconds(990).ToOADate(), Host.T0.AddSeconds(1100).ToOADate());

            var tee = host.Chart.TeeChart;
            using (var bmp = new Bitmap(tee.Width, tee.Height))
            {
                using (var g = Graphics.FromImage(bmp))
                    tee.Draw(g);
                // Nothing may join the top of the step back to the start of the new part.
                int x = tee.Axes.Bottom.CalcXPosValue(Host.T0.AddSeconds(1012).ToOADate());
                int y = tee.Axes.Custom.Cast<Steema.TeeChart.Axis>().Single().CalcYPosValue(23.5);
                for (int dx = -3; dx <= 3; dx++)
                    for (int dy = -3; dy <= 3; dy++)
                        Assert.NotEqual(Color.Red.ToArgb(), bmp.GetPixel(x + dx, y + dy).ToArgb());
                // The line itself is red at 1012 s on y 0, so the curve was drawn at all.
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(x, tee.Axes.Custom.Cast<Steema.TeeChart.Axis>().Single().CalcYPosValue(0)).ToArgb());
            }
        }
    }

    [Fact]
    public void ScalesAreSetAndFitted()
    {
        using (var host = new Host())
        {
            IChartControl c = host.Chart;
            int left = c.CreateYaxis("A", DockPosition.left);
            int right = c.CreateYaxis("B", DockPosition.right);
            int a = c.CreateCurve(left, "a", Color.Red);
            int b = c.CreateCurve(right, "b", Color.Blue);
            // Eleven times, one each minute; a runs 0..10 and b runs 100 down to 80.
            var times = Host.Times(11);
            c.DateTimeAdd(a, times, Enumerable.Range(0, 11).Select(i => (double)i).ToArray(), false);
            c.DateTimeAdd(b, times, Enumerable.Range(0, 11).Select(i => 100.0 - 2 * i).ToArray(), false);
            var scales = new List<Tuple<int, double, double>>();
            var properties = new List<Property>();
            c.AxisScaleChanged += (s, e) => scales.Add(Tuple.Create(e.AxisId, e.BeginValue, e.EndValue));
            c.PropertyChanged += (s, e) => properties.Add(e.Property);
            double min, max;
            DateTime from, to;

            // Trends are fitted exactly.
            c.FitXScale();
            c.GetXScaleRange(out from, out to);
            // For trends, FitXScale sets exactly the first and last time with no margin.
            Assert.Equal(times[0], from, TimeSpan.FromMilliseconds(1));
            Assert.Equal(times[10], to, TimeSpan.FromMilliseconds(1));
            c.GetXScaleDataRange(out min, out max);
            Assert.Equal(new[] { times[0].ToOADate(), times[10].ToOADate() }, new[] { min, max });

            c.SetXScaleRange(1, 2);
            c.SetXScaleRange(3, 4, true);
            c.FollowXScaleRange(5, 6);
            c.GetXScaleRange(out min, out max);
            // The last call wins, so the range is 5..6.
            Assert.Equal(new[] { 5.0, 6.0 }, new[] { min, max });

            c.GetYScaleDataRange(right, out min, out max);
            Assert.Equal(new[] { 80.0, 100.0 }, new[] { min, max });
            c.SetYScaleRange(right, -5, 5);
            c.GetYScaleRange(right, out min, out max);
            Assert.Equal(new[] { -5.0, 5.0 }, new[] { min, max });
            c.FitYScale();
            c.GetYScaleRange(left, out min, out max);
            // A fitted y range adds 5 % of the data span on each side: 0..10 gives -0.5..10.5.
            Assert.Equal(new[] { -0.5, 10.5 }, new[] { min, max }, new Near());
            c.GetYScaleRange(right, out min, out max);
            // b spans 80..100, so 1 is added on each side.
            Assert.Equal(new[] { 79.0, 101.0 }, new[] { min, max }, new Near());

            // Fitting to the view looks only at the points in the visible x range.
            c.SetXScaleRange(times[2].ToOADate(), times[4].ToOADate(), true);
            c.FitYScaleToXViewRange(left);
            c.GetYScaleRange(left, out min, out max);
            // Between times[2] and times[4], a holds 2..4, widened by 0.1 to 1.9..4.1.
            Assert.Equal(new[] { 1.9, 4.1 }, new[] { min, max }, new Near());
            c.FitAllYScaleToXViewRange();
            c.GetYScaleRange(right, out min, out max);
            // b holds 96, 94, 92 there, so 92..96 is widened by 0.2.
            Assert.Equal(new[] { 91.8, 96.2 }, new[] { min, max }, new Near());
            // Only FitXScale and SetXScaleRange(1, 2) raised x events (axis id 2), and the calls
            // with true and FollowXScaleRange raised none. Then come SetYScaleRange on right,
            // FitYScale on left and right, the view fit on left, and the fit of all axes on left
            // and right.
            Assert.Equal(new[] { 2, 2, right, left, right, left, left, right }, scales.Select(e => e.Item1));
            Assert.Equal(Tuple.Create(2, 1.0, 2.0), scales[1]);
            Assert.Equal(Tuple.Create(right, -5.0, 5.0), scales[2]);

            c.FitXYScale();
            c.GetXScaleRange(out from, out to);
            Assert.Equal(times[10], to, TimeSpan.FromMilliseconds(1));
            c.GetYScaleRange(left, out min, out max);
            Assert.Equal(new[] { -0.5, 10.5 }, new[] { min, max }, new Near());

            // Follow mode keeps the span and moves it to the newest point; auto range refits y.
            c.SetXScaleRange(times[5].ToOADate(), times[10].ToOADate());
            c.SetFollowMode(true, false);
            c.FollowMode = true;
            c.AutoRange = true;
            c.DateTimeAdd(a, times[10].AddMinutes(2), 40, false);
            c.GetXScaleRange(out from, out to);
            // Following keeps the 5 minute span and ends it at the new point at 12 min, so it
            // starts at times[7].
            Assert.Equal(times[7], from, TimeSpan.FromMilliseconds(1));
            Assert.Equal(times[10].AddMinutes(2), to, TimeSpan.FromMilliseconds(1));
            c.GetYScaleRange(left, out min, out max);
            // AutoRange fits to all of a, now 0..40, adding 2 on each side.
            Assert.Equal(new[] { -2.0, 42.0 }, new[] { min, max }, new Near());
            c.Stacked = true;
            Assert.True(c.Stacked);
            var custom = host.Chart.TeeChart.Axes.Custom.Cast<Steema.TeeChart.Axis>();
            Assert.Equal(new[] { 0.0, 50.0 }, custom.Select(axis => axis.StartPosition));
            // Stacked gives the two custom axes 0..50 % and 50..100 % of the height.
            Assert.Equal(new[] { 50.0, 100.0 }, custom.Select(axis => axis.EndPosition));
            Assert.Equal("FollowMode Other Stacked", string.Join(" ", properties));
        }
    }

    [Fact]
    public void UnstackingRestoresTheChosenSides()
    {
        using (var host = new Host())
        {
            IChartControl c = host.Chart;
            var axes = new[] { "A", "B", "C" }.Select(name => c.CreateYaxis(name, DockPosition.left)).ToArray();
            // Stacked axes alternate sides; stacking twice or moving one meanwhile keeps the others' choice.
            c.Stacked = true;
            c.Stacked = true;
            c.SetDockPosition(axes[2], DockPosition.right);
            c.Stacked = false;
            // After unstacking, A and B go back to left, and C keeps the right side it was given
            // while stacked.
            Assert.Equal(new[] { DockPosition.left, DockPosition.left, DockPosition.right }, axes.Select(c.GetDockPosition).ToArray());
        }
    }

    [Fact]
    public void FittingCopesWithEmptyCurvesAndXyPlotsGetAMargin()
    {
        using (var host = new Host())
        {
            IChartControl c = host.Chart;
            int axis = c.CreateYaxis("A", DockPosition.left);
            int curve = c.CreateCurve(axis, "a", Color.Red);
            double min, max;

            c.FitXYScale();
            c.GetXScaleRange(out min, out max);
            // With no data, fitting still gives a non-empty x range.
            Assert.True(min < max);
            c.GetYScaleRange(axis, out min, out max);
            // An empty curve is fitted as -1..1 plus 5 % of 2 on each side.
            Assert.Equal(new[] { -1.1, 1.1 }, new[] { min, max }, new Near());

            c.DataAddGeneric(curve, new[] { 0.0, 4.0, 10.0 }, new[] { 1.0, 5.0, 3.0 }, false);
            c.FitXScale();
            c.GetXScaleRange(out min, out max);
            // Unlike trends, an XY plot's x range gets a margin: 0..10 becomes -0.5..10.5.
            Assert.Equal(new[] { -0.5, 10.5 }, new[] { min, max }, new Near());
        }
    }

    [Fact]
    public void ChangesAreHeldBackAndBadSlicesIgnoredWhenFitting()
    {
        using (var host = new Host())
        {
            IChartControl c = host.Chart;
            int axis = c.CreateYaxis("A", DockPosition.left);
            int curve = c.CreateCurve(axis, "a", Color.Red);
            var times = Host.Times(10);
            c.DateTimeAdd(curve, times, new[] { 1.0, 2, 3, 500, 4, 5, 6, 7, 8, 9 }, false);
            // The slice covers only times[3], the point with the outlier 500.
            c.AddCurveSlice(new SliceProperties(times[3].ToOADate(), times[3].ToOADate(), Color.Red, Color.Red, 1, 0), curve);
            c.FitXScale();
            double min, max;

            c.FitYScaleToXViewRange(axis);
            c.GetYScaleRange(axis, out min, out max);
            // With the slice left out, the data 1..9 is widened by 0.4.
            Assert.Equal(new[] { 0.6, 9.4 }, new[] { min, max }, new Near());
            c.IgnoreBadSlicesOnFitYScale = false;
            c.FitYScaleToXViewRange(axis);
            c.GetYScaleRange(axis, out min, out max);
            // With the slice counted, the data 1..500 is widened by 24.95.
            Assert.Equal(new[] { -23.95, 524.95 }, new[] { min, max }, new Near());
            // A bad slice wholly before the view brings no earlier point into the fit.
            c.IgnoreBadSlicesOnFitYScale = true;
            c.SetXScaleRange(times[5].ToOADate(), times[9].ToOADate(), true);
            c.FitYScaleToXViewRange(axis);
            c.GetYScaleRange(axis, out min, out max);
            // Only 5..9 lies in view, widened by 0.2 to 4.8..9.2.
            Assert.Equal(new[] { 4.8, 9.2 }, new[] { min, max }, new Near());

            // The axis layout waits for the outermost EndChanges.
            double margin = host.Chart.TeeChart.Panel.MarginRight;
            c.BeginChanges();
            c.BeginChanges();
            c.CreateYaxis("B", DockPosition.right);
            c.EndChanges();
            // An inner EndChanges does not yet lay out the new right axis, so the right margin is
            // unchanged.
            Assert.Equal(margin, host.Chart.TeeChart.Panel.MarginRight);
            c.EndChanges();
            // The outer EndChanges lays out the new right axis, which widens the right margin.
            Assert.True(host.Chart.TeeChart.Panel.MarginRight > margin);
        }
    }

    static double[] Xs(Host host, string title)
    {
        var line = host.Line(title);
        // Reads every stored x of the curve with this title, including those of null points.
        return Enumerable.Range(0, line.Count).Select(i => line.XValues[i]).ToArray();
    }

    static double[] Ys(Host host, string title)
    {
        var line = host.Line(title);
        return Enumerable.Range(0, line.Count).Select(i => line.YValues[i]).ToArray();
    }

    class Near : IEqualityComparer<double>
    {
        /// <summary>
        /// Equal when within 1e-9, which absorbs rounding in the fitted ranges.
        /// </summary>
        public bool Equals(double x, double y) { return Math.Abs(x - y) < 1e-9; }
        /// <summary>
        /// Every value gets the same hash, so equality rests on Equals alone.
        /// </summary>
        public int GetHashCode(double d) { return 0; }
    }
}
