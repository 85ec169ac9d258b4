/*
 * Tests that the bottom axis labels and time unit caption follow the visible span, the chart's
 * time zone, the thread culture and relative time, and that y axis labels stay apart. Each test
 * builds a ChartHost, adds a curve and sets a range, either through ShowSpan (SetXScaleRange) or
 * SetYScaleRange. It then forces a paint and collects labels from the TChart GetAxisLabel event
 * during that paint. FixedZone gives a constant offset from UTC, so a zone change moves the labels
 * by a known amount.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using libTeeChart;
using Steema.TeeChart;
using Xunit;

public class LabelTests
{
    /// <summary>Draws the chart and returns the bottom axis labels as shown, and the time unit caption.</summary>
    static string[] BottomLabels(ChartHost host, out string unit, bool bottom = true)
    {
        // The cast to TChart gives access to Axes and to the GetAxisLabel event, which fires once
        // per label drawn.
        var plot = (TChart)host.Plot;
        var labels = new List<string>();
        // The sender decides which labels are kept: with bottom true only the bottom axis' labels,
        // with bottom false those of every other axis.
        GetAxisLabelEventHandler seen = (s, e) => { if ((s == plot.Axes.Bottom) == bottom) labels.Add(e.LabelText); };
        plot.GetAxisLabel += seen;
        // Refresh paints before it returns, so all labels arrive inside this call. The handler is
        // removed straight after, so later paints add nothing to the list.
        plot.Refresh();
        plot.GetAxisLabel -= seen;
        // The caption is only drawn, so it is read from where the chart keeps it.
        unit = (string)typeof(TimeChart).GetField("m_TimeText", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(host.Chart);
        return labels.ToArray();
    }

    static void ShowSpan(ChartHost host, DateTime from, TimeSpan span)
    {
        // Both ends go in as OLE Automation dates, the double form the x scale takes. For example,
        // Start with 10 minutes shows Start up to Start + 10 min.
        host.Chart.SetXScaleRange(from.ToOADate(), from.Add(span).ToOADate());
    }

    [Fact]
    public void BottomAxisLabelsAndUnitFollowTheVisibleSpan()
    {
        using (var host = new ChartHost())
        {
            // 200 points one hour apart cover 199 hours, about 8.3 days from Start. Every span in
            // the cases, the longest being 5 days, therefore lies within the data.
            int curve = host.AddCurve("T1", Color.Red, 5.0, 200, 3600);
            // The y range 0..10 holds the flat value 5 in the middle of the plot.
            host.Chart.SetYScaleRange(host.Chart.GetAxis(curve), 0, 10);
            // Each case gives the visible span, a pattern that every bottom label must match, and
            // the caption expected for it. For example, a 10 minute span gives labels of the form
            // 04:30 and the caption Time (min:sec).
            var cases = new[]
            {
                Tuple.Create(TimeSpan.FromSeconds(3), @"^\d\d\.\d{3}$", "Time (sec.msec)"),
                Tuple.Create(TimeSpan.FromSeconds(40), @"^\d\d$", "Time (sec)"),
                Tuple.Create(TimeSpan.FromMinutes(10), @"^\d\d:\d\d$", "Time (min:sec)"),
                Tuple.Create(TimeSpan.FromHours(6), @"^\d\d:\d\d:\d\d$", "Time (hour:min:sec)"),
                Tuple.Create(TimeSpan.FromDays(5), @"^\d\d \d\d:\d\d$", "Time (day hour:min)"),
            };
            foreach (var c in cases)
            {
                ShowSpan(host, ChartHost.Start, c.Item1);
                string unit;
                string[] labels = BottomLabels(host, out unit);
                Assert.True(labels.Length > 0, c.Item1 + " gives no labels");
                Assert.All(labels, l => Assert.Matches(c.Item2, l));
                // The sec.msec caption is written with the culture's decimal separator, so that
                // separator is turned into '.' before the caption is compared.
                Assert.Equal(c.Item3, unit.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, "."));
            }

            // Hours shown are those of the chart's time zone.
            ShowSpan(host, ChartHost.Start, TimeSpan.FromHours(6));
            string u;
            // A label of a 6 hour span reads as hh:mm:ss. The same first label under a zone 2 h
            // east of UTC must be exactly two hours later.
            string first = BottomLabels(host, out u)[0];
            host.Chart.ChartTimeZone = new FixedZone(TimeSpan.FromHours(2));
            string shifted = BottomLabels(host, out u)[0];
            Assert.Equal(TimeSpan.Parse(first).Add(TimeSpan.FromHours(2)), TimeSpan.Parse(shifted));

            // Under a culture with a decimal comma the labels still come from their own times.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma. The min:sec labels are read as durations by
            // putting "0:" in front. Start is 03:04:00 and the span is 10 minutes, so every label
            // must fall between minute 4 and minute 14.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                ShowSpan(host, ChartHost.Start, TimeSpan.FromMinutes(10));
                Assert.All(BottomLabels(host, out u), l => Assert.InRange(TimeSpan.Parse("0:" + l).TotalMinutes, 4, 14));
            }
            finally
            {
                // The culture is put back in finally, so a failed assertion does not leave de-DE
                // on this thread for the tests that follow.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            // With bottom false only the curve's left axis labels are counted. Turning
            // AxisLabelsEnabled off must leave none of them drawn.
            Assert.NotEmpty(BottomLabels(host, out u, false));
            host.Chart.AxisLabelsEnabled = false;
            Assert.Empty(BottomLabels(host, out u, false));
        }
    }

    [Fact]
    public void RelativeTimeLabelsCountFromRelativeTime()
    {
        using (var host = new ChartHost())
        {
            // 200 points one minute apart cover 199 minutes from Start.
            host.AddCurve("T1", Color.Red, 5.0, 200, 60);
            // Relative labels count from RelativeTime. With RelativeTime at Start, a point 12
            // minutes after Start is labelled 12:00.
            host.Chart.RelativeTime = ChartHost.Start;
            host.Chart.RelativeTimeLabels = true;
            string unit;

            // The window runs from 10 to 20 minutes after Start, so each relative label, read as
            // min:sec, must lie between 10 and 20 minutes.
            ShowSpan(host, ChartHost.Start.AddMinutes(10), TimeSpan.FromMinutes(10));
            string[] labels = BottomLabels(host, out unit);
            // The caption is written with the culture's time separator, so that separator is
            // turned into ':' before the caption is compared.
            Assert.Equal("Time (min:sec)", unit.Replace(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator, ":"));
            Assert.All(labels, l => Assert.InRange(TimeSpan.Parse("0:" + l).TotalMinutes, 10, 20));

            // The window runs from 2 h before Start to 2 h after it. Relative hours therefore run
            // from -2 to +2, and labels of both signs, such as "-1:" and "1:", must appear.
            ShowSpan(host, ChartHost.Start.AddHours(-2), TimeSpan.FromHours(4));
            labels = BottomLabels(host, out unit);
            Assert.Equal("Time (hour:min)", unit.Replace(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator, ":"));
            Assert.Contains(labels, l => l.StartsWith("-1:"));
            Assert.Contains(labels, l => l.StartsWith("1:"));
        }
    }

    [Fact]
    public void YAxisLabelsOverZeroToFiveStandApart()
    {
        using (var host = new ChartHost())
        {
            // The plot is shorter at 500 px than at the host's 650 px, and the label spacing is
            // checked at that height.
            host.Form.Height = 500;
            var plot = (TChart)host.Plot;
            // 100 points with slope 0.05 rise from 0 to 4.95, which fills the 0..5 range set next.
            int curve = host.AddCurve("T1", Color.Red, 0, 100, 1, 0.05);
            host.Chart.SetYScaleRange(host.Chart.GetAxis(curve), 0, 5);
            Axis axis = null;
            var labels = new List<string>();
            GetAxisLabelEventHandler seen = (s, e) =>
            {
                // A paint may work the labels out again with a wider step: only its last run counts.
                if (s == plot.Axes.Bottom)
                    return;
                // Labels of one run arrive in rising order. A value not above the last one starts
                // a new run, so the list is cleared. For example, 0,1,2,3,4,5 followed by 0,2,4
                // leaves 0,2,4.
                if (labels.Count > 0 && double.Parse(e.LabelText) <= double.Parse(labels.Last()))
                    labels.Clear();
                // The sending axis is kept for the pixel positions that CalcYPosValue gives below.
                axis = (Axis)s;
                labels.Add(e.LabelText);
            };
            plot.GetAxisLabel += seen;
            plot.Refresh();
            plot.GetAxisLabel -= seen;

            // More than two labels means that at least two gaps between neighbours are checked.
            Assert.True(labels.Count > 2);
            // The labels are turned along the y axis, in the axis' default font, and keep its separation apart.
            using (var font = new Font(FontFamily.GenericSansSerif, 8f))
            using (Graphics g = plot.CreateGraphics())
            {
                // The widest label sets the space each label needs along the axis. Pixel y grows
                // downward, so the lower value, labels[i - 1], has the larger position, and the
                // difference between neighbours must be at least that width plus Separation.
                float widest = labels.Max(l => g.MeasureString(l, font).Width);
                for (int i = 1; i < labels.Count; i++)
                    Assert.True(axis.CalcYPosValue(double.Parse(labels[i - 1])) - axis.CalcYPosValue(double.Parse(labels[i])) >= widest + axis.Labels.Separation,
                        labels[i - 1] + " and " + labels[i] + " run together");
            }
        }
    }

    /// <summary>A zone a fixed offset east of UTC, without daylight saving.</summary>
    class FixedZone : TimeZone
    {
        /// <summary>
        /// The offset is the same for every date, so the zone has no daylight saving.
        /// </summary>
        readonly TimeSpan m_Offset;
        public FixedZone(TimeSpan offset) { m_Offset = offset; }
        public override string StandardName { get { return "Fixed"; } }
        public override string DaylightName { get { return "Fixed"; } }
        /// <summary>
        /// A daylight period that starts and ends at DateTime.MinValue with a zero delta contains
        /// no date.
        /// </summary>
        public override System.Globalization.DaylightTime GetDaylightChanges(int year) { return new System.Globalization.DaylightTime(DateTime.MinValue, DateTime.MinValue, TimeSpan.Zero); }
        public override TimeSpan GetUtcOffset(DateTime time) { return m_Offset; }
        /// <summary>
        /// The offset is added to the ticks of the time passed in. For example, 03:04 with +2 h
        /// gives 05:04, marked Local.
        /// </summary>
        public override DateTime ToLocalTime(DateTime time) { return new DateTime(time.Ticks + m_Offset.Ticks, DateTimeKind.Local); }
    }
}
