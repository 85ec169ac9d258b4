using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DALRIREX.Chart;
using libTeeChart;
using Xunit;

// WinForms and libgdiplus under Mono are not safe for charts on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A TimeChart shown in a Form, with the means to touch its controls as a user does.</summary>
sealed class ChartHost : IDisposable
{
    public readonly Form Form = new Form { Width = 900, Height = 650 };
    public readonly TimeChart Chart = new TimeChart { Dock = DockStyle.Fill };
    public static readonly DateTime Start = new DateTime(2024, 1, 2, 3, 4, 0);

    public ChartHost()
    {
        Form.Controls.Add(Chart);
        Form.Show();
        Application.DoEvents();
    }

    /// <summary>The chart control the user sees and clicks.</summary>
    public Control Plot { get { return All(Chart).First(c => c is CustomTeeChart); } }

    /// <summary>The legend entries: each a panel of checkbox, colour button, name and value.</summary>
    public Control[] Entries { get { return All(Chart).OfType<FlowLayoutPanelUnscalable>().Single().Controls.Cast<Control>().ToArray(); } }

    /// <summary>A curve on a new left axis with values value + i * slope, one per stepSeconds from Start on.</summary>
    public int AddCurve(string name, Color color, double value, int points = 10, double stepSeconds = 30, double slope = 0)
    {
        IChartControl control = Chart;
        int axis = control.CreateYaxis(name + " axis", DockPosition.left);
        int curve = control.CreateCurve(axis, name, color);
        var times = Enumerable.Range(0, points).Select(i => Start.AddSeconds(i * stepSeconds)).ToArray();
        control.DateTimeAdd(curve, times, Enumerable.Range(0, points).Select(i => value + i * slope).ToArray(), false);
        Application.DoEvents();
        return curve;
    }

    public static IEnumerable<Control> All(Control root)
    {
        foreach (Control c in root.Controls)
        {
            yield return c;
            foreach (Control d in All(c))
                yield return d;
        }
    }

    /// <summary>Calls a protected On... method, as the platform does for the user's input.</summary>
    public static void Raise(Control c, string method, EventArgs e)
    {
        c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
         .Invoke(c, new object[] { e });
    }

    /// <summary>
    /// Runs answer on the UI thread on the first modal form that opens during action. Message boxes
    /// that open are closed with their button; their texts come back.
    /// </summary>
    public static List<string> AnswerDialog(Action action, Action<Form> answer)
    {
        var before = Application.OpenForms.Cast<Form>().ToList();
        var opened = before.ToList();
        var messages = new List<string>();
        var timer = new Timer { Interval = 100 };
        Exception failure = null;
        int ticks = 0;
        timer.Tick += (s, e) =>
        {
            // A dialog still open after 30 s is closed, so that a test fails rather than hangs.
            if (++ticks > 300)
            {
                failure = failure ?? new TimeoutException("a dialog stayed open");
                foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).ToArray())
                    f.Close();
                return;
            }
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !opened.Contains(f) && f.Visible).Reverse().ToArray())
            {
                opened.Add(dialog);
                if (dialog.GetType().Name.Contains("MessageBox"))
                {
                    messages.AddRange(dialog.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(dialog)));
                    All(dialog).OfType<Button>().First().PerformClick();
                    continue;
                }
                try { answer(dialog); }
                catch (Exception ex) { failure = ex; dialog.Close(); }
            }
        };
        timer.Start();
        try { action(); }
        finally { timer.Dispose(); }
        if (failure != null)
            throw new Exception("answering the dialog failed", failure);
        return messages;
    }

    public void Dispose()
    {
        Form.Dispose();
    }
}
