/*
 * Tests the legend's entries, each a panel whose children by index are the checkbox (0), colour
 * button (1), name (2) and value (3). The tests cover the value shown under the scooter, hiding a
 * curve from the checkbox, the colour dialog and its vetoes, and legend clicks. User input is
 * delivered through ChartHost.Raise, which calls the protected On... methods. Modal dialogs are
 * answered with ChartHost.AnswerDialog: its timer acts on the dialog while the blocking click is
 * still running.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DALRIREX.Chart;
using Xunit;

public class LegendTests
{
    /// <summary>Moves the mouse to the middle of the chart; returns the time under it.</summary>
    static DateTime MoveMouseOverPlot(ChartHost host)
    {
        // The plot is cast to TChart so the bottom axis can turn a pixel column back into a time.
        var plot = (Steema.TeeChart.TChart)host.Plot;
        // The move goes to the centre pixel, and Application.DoEvents lets the legend update that
        // it queues run before the values are read.
        ChartHost.Raise(plot, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, plot.Width / 2, plot.Height / 2, 0));
        Application.DoEvents();
        // CalcPosPoint gives the time at the centre column as an OLE Automation date, which is the
        // time the scooter stands on.
        return DateTime.FromOADate(plot.Axes.Bottom.CalcPosPoint(plot.Width / 2));
    }

    [Fact]
    public void LegendShowsAnEntryPerCurveWithNameAndValueUnderTheScooter()
    {
        using (var host = new ChartHost())
        {
            var chart = host.Chart;
            // Both curves have the default 10 points, 30 s apart. T1 stays at 5.0, and P2 runs
            // -2.5, -1.0, 0.5 and so on.
            int t1 = host.AddCurve("T1", Color.Red, 5.0);
            int p2 = host.AddCurve("P2", Color.Blue, -2.5, slope: 1.5);

            Control[] entries = host.Entries;
            Assert.Equal(new[] { "T1", "P2" }, entries.Select(e => e.Controls[2].Text));
            Assert.Equal(Color.Red.ToArgb(), entries[0].Controls[1].BackColor.ToArgb());
            Assert.True(((CheckBox)entries[1].Controls[0]).Checked);
            Assert.True(entries[0].Visible);

            // Of the three names, the legend entry shows the last one, while GetCurveName returns
            // the first.
            chart.SetCurveName(t1, "Temperature", "tip", "Temp");
            Assert.Equal("Temp", entries[0].Controls[2].Text);
            Assert.Equal("Temperature", chart.GetCurveName(t1));

            // The value shown is that of the last point before the scooter (one point each 30 s).
            DateTime under = MoveMouseOverPlot(host);
            // The index of the last point at or before the scooter: for example, 250 s after Start
            // gives floor(250 / 30) = 8, so P2 shows -2.5 + 1.5 * 8 = 9.5. The range check makes
            // sure the centre lies inside the data.
            int before = (int)Math.Floor((under - ChartHost.Start).TotalSeconds / 30);
            Assert.InRange(before, 1, 8);
            Assert.Equal(5.0, double.Parse(entries[0].Controls[3].Text, CultureInfo.CurrentCulture));
            Assert.Equal(-2.5 + 1.5 * before, double.Parse(entries[1].Controls[3].Text, CultureInfo.CurrentCulture));
            // Outside the data there is no value to show.
            chart.SetXScaleRange(ChartHost.Start.AddHours(-2).ToOADate(), ChartHost.Start.AddHours(-1).ToOADate());
            MoveMouseOverPlot(host);
            Assert.Equal(new[] { "No data", "No data" }, entries.Select(e => e.Controls[3].Text));

            // Removing a curve rebuilds the entries, so host.Entries is read again rather than the
            // earlier array.
            chart.RemoveCurve(t1);
            Assert.Equal(new[] { "P2" }, host.Entries.Select(e => e.Controls[2].Text));

            chart.LegendVisible = false;
            // Pending messages are processed before the entry's Visible state is read.
            Application.DoEvents();
            Assert.False(host.Entries[0].Visible);
        }
    }

    [Fact]
    public void VisibilityCheckboxHidesAndShowsTheCurve()
    {
        using (var host = new ChartHost())
        {
            int curve = host.AddCurve("T1", Color.Red, 5.0);
            var raised = new List<CurveVisibilityChangedEventArgs>();
            host.Chart.CurveVisibilityChanged += (s, e) => raised.Add(e);
            var box = (CheckBox)host.Entries[0].Controls[0];

            // Each OnClick toggles the checkbox and the curve. Two clicks give hidden and then
            // shown again, with one event for each change, in that order and carrying the curve's
            // id.
            ChartHost.Raise(box, "OnClick", EventArgs.Empty);
            Assert.False(host.Chart.GetCurveVisible(curve));
            ChartHost.Raise(box, "OnClick", EventArgs.Empty);
            Assert.True(host.Chart.GetCurveVisible(curve));
            Assert.Equal(new[] { false, true }, raised.Select(e => e.IsVisible));
            Assert.All(raised, e => Assert.Equal(curve, e.CurveId));

            // Hidden from code, the checkbox follows.
            host.Chart.SetCurveVisible(curve, false);
            Assert.False(box.Checked);

            // The setting applies to an entry added after it. The second entry, index 1, has its
            // checkbox hidden.
            host.Chart.EnableVisibilityCheckbox = false;
            host.AddCurve("T2", Color.Green, 1.0);
            Assert.False(host.Entries[1].Controls[0].Visible);
        }
    }

    /// <summary>Clicks the base colour at index in the colour dialog, then OK; returns that colour.</summary>
    static Color PickBaseColour(Form dialog, int index)
    {
        // The palette is found by its type name in the colour dialog.
        Control palette = dialog.Controls.Cast<Control>().First(c => c.GetType().Name == "BaseColorControl");
        Control swatch = palette.Controls[index];
        // The swatch's colour is read by reflection before the click, so that the test knows which
        // colour it chose.
        var colour = (Color)swatch.GetType().GetProperty("InternalColor").GetValue(swatch);
        var press = new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0);
        // Down, up and click are sent in the order a real left press produces them.
        ChartHost.Raise(swatch, "OnMouseDown", press);
        ChartHost.Raise(swatch, "OnMouseUp", press);
        ChartHost.Raise(swatch, "OnClick", EventArgs.Empty);
        dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
        return colour;
    }

    [Fact]
    public void ColourPickerSetsTheChosenColour()
    {
        using (var host = new ChartHost())
        {
            // Both curves start red, and the button of the second one is clicked. The events must
            // therefore carry the second curve's id, not the first one's.
            host.AddCurve("T1", Color.Red, 5.0);
            int curve = host.AddCurve("T2", Color.Red, 5.0);
            var clicked = new List<int>();
            var changed = new List<CurveColorChangedEventArgs>();
            host.Chart.CurveColorPickerClicked += (s, e) => clicked.Add(e.CurveId);
            host.Chart.CurveColorChanged += (s, e) => changed.Add(e);
            var button = (Button)host.Entries[1].Controls[1];

            Color chosen = Color.Empty;
            // The click opens the colour dialog as a modal form, and the answer picks the swatch
            // at index 4. The swatch must differ from red, or the checks of the new colour would
            // pass without any change.
            ChartHost.AnswerDialog(button.PerformClick, d => chosen = PickBaseColour(d, 4));

            Color now;
            host.Chart.GetCurveColor(curve, out now);
            Assert.NotEqual(Color.Red.ToArgb(), chosen.ToArgb());
            Assert.Equal(chosen.ToArgb(), now.ToArgb());
            Assert.Equal(chosen.ToArgb(), button.BackColor.ToArgb());
            // Exactly one click event and one change event are expected, both for the second
            // curve; the change carries the chosen colour.
            Assert.Equal(new[] { curve }, clicked);
            Assert.Equal(curve, changed.Single().CurveId);
            Assert.Equal(chosen.ToArgb(), changed.Single().Color.ToArgb());
        }
    }

    [Fact]
    public void ColourPickerCancelledLeavesTheColour()
    {
        using (var host = new ChartHost())
        {
            int curve = host.AddCurve("T1", Color.Red, 5.0);
            int changes = 0, dialogs = 0;
            host.Chart.CurveColorChanged += (s, e) => changes++;
            var button = (Button)host.Entries[0].Controls[1];
            // Each dialog answered is counted. Of the three attempts below only the first opens
            // one, so the count must end at 1.
            Action<Form> cancel = d => { dialogs++; d.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick(); };

            // Cancelled in the dialog.
            ChartHost.AnswerDialog(button.PerformClick, cancel);
            // Cancelled by a CurveColorPickerClicked handler: no dialog opens.
            CurveColorPickerClickedEventHandler veto = (s, e) => e.Cancel = true;
            // Setting Cancel in the CurveColorPickerClicked handler stops the dialog from opening.
            host.Chart.CurveColorPickerClicked += veto;
            ChartHost.AnswerDialog(button.PerformClick, cancel);
            // The veto is removed, so the EnableColorPicker case is tested on its own.
            host.Chart.CurveColorPickerClicked -= veto;
            // Not allowed by EnableColorPicker: no dialog either.
            host.Chart.EnableColorPicker = false;
            ChartHost.AnswerDialog(button.PerformClick, cancel);

            Color now;
            host.Chart.GetCurveColor(curve, out now);
            Assert.Equal(Color.Red.ToArgb(), now.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), button.BackColor.ToArgb());
            Assert.Equal(1, dialogs);
            // None of the three attempts may raise CurveColorChanged or change the colour.
            Assert.Equal(0, changes);
        }
    }

    [Fact]
    public void ClickOnAnEntryRaisesLegendClicked()
    {
        using (var host = new ChartHost())
        {
            host.AddCurve("T1", Color.Red, 5.0);
            int curve = host.AddCurve("T2", Color.Blue, 5.0);
            var raised = new List<LegendEventArgs>();
            host.Chart.LegendClicked += (s, e) => raised.Add(e);
            Control entry = host.Entries[1];

            // A right click on the name label and a left click on the panel itself each raise
            // LegendClicked with the entry's curve id.
            ChartHost.Raise(entry.Controls[2], "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 3, 4, 0));
            ChartHost.Raise(entry, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));

            Assert.Equal(new[] { curve, curve }, raised.Select(e => e.CurveID));
            Assert.Equal(new[] { MouseButtons.Right, MouseButtons.Left }, raised.Select(e => e.Button).ToArray());
            // Location is in screen coordinates: the label's point (3,4) as PointToScreen converts
            // it.
            Point screen = entry.Controls[2].PointToScreen(new Point(3, 4));
            Assert.Equal(screen, raised[0].Location);
        }
    }
}
