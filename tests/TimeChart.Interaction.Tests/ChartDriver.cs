using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DALRIREX.Chart;
using libTeeChart;
using Steema.TeeChart;

/// <summary>
/// A TimeChart shown in a Form with one y axis and one curve (y = 2 * i at second i, i = 0..100),
/// and mouse input delivered to its chart control through the handlers Windows Forms calls.
/// </summary>
public sealed class ChartDriver : IDisposable
{
    public static readonly DateTime Start = new DateTime(2024, 1, 2, 3, 0, 0);
    public readonly Form Form;
    public readonly TimeChart Chart;
    public readonly int AxisId;
    public readonly int CurveId;
    /// <summary>The area the chart control has painted on screen since this was last emptied.</summary>
    public Rectangle Painted;

    public ChartDriver()
    {
        Form = new Form { Width = 900, Height = 600 };
        Chart = new TimeChart { Dock = DockStyle.Fill };
        Form.Controls.Add(Chart);
        Form.Show();
        Application.DoEvents();
        IChartControl control = Chart;
        AxisId = control.CreateYaxis("Level", DockPosition.left);
        CurveId = control.CreateCurve(AxisId, "L1", Color.Red);
        var times = new DateTime[101];
        var values = new double[101];
        for (int i = 0; i < times.Length; i++)
        {
            times[i] = Start.AddSeconds(i);
            values[i] = 2 * i;
        }
        control.DateTimeAdd(CurveId, times, values, false);
        Chart.FitXYScale();
        Tee.Paint += (s, e) => Painted = Painted.IsEmpty ? e.ClipRectangle : Rectangle.Union(Painted, e.ClipRectangle);
        Refresh();
    }

    public static double T(double seconds) { return Start.AddSeconds(seconds).ToOADate(); }

    public Control Tee
    {
        get { return (Control)typeof(TimeChart).GetProperty("TeeChart", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Chart); }
    }

    public TChart TChart { get { return (TChart)Tee; } }
    public Axis Bottom { get { return TChart.Axes.Bottom; } }
    public Axis YAxis
    {
        get { foreach (Axis a in TChart.Axes.Custom) return a; return null; }
    }

    public Rectangle Plot { get { return Chart.GetDrawArea(); } }
    public int XPix(double value) { return Bottom.CalcXPosValue(value); }

    public void Refresh()
    {
        Tee.Refresh();
        Application.DoEvents();
    }

    void Raise(string method, EventArgs e)
    {
        typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Tee, new object[] { e });
    }

    static MouseEventArgs Args(MouseButtons b, Point p, int clicks = 1) { return new MouseEventArgs(b, clicks, p.X, p.Y, 0); }

    public void Down(MouseButtons b, Point p) { Raise("OnMouseDown", Args(b, p)); }
    public void Move(MouseButtons b, Point p) { Raise("OnMouseMove", Args(b, p)); }
    public void Up(MouseButtons b, Point p) { Raise("OnMouseUp", Args(b, p)); }

    /// <summary>Hover at from, press, move in two steps to to, release there.</summary>
    public void Drag(MouseButtons b, Point from, Point to)
    {
        Move(MouseButtons.None, from);
        Down(b, from);
        Move(b, new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
        Move(b, to);
        Up(b, to);
        Application.DoEvents();
    }

    /// <summary>The sequence Windows Forms delivers for a double click.</summary>
    public void DoubleClick(Point p)
    {
        Down(MouseButtons.Left, p);
        Up(MouseButtons.Left, p);
        Raise("OnMouseDown", Args(MouseButtons.Left, p, 2));
        Raise("OnDoubleClick", EventArgs.Empty);
        Raise("OnMouseDoubleClick", Args(MouseButtons.Left, p, 2));
        Up(MouseButtons.Left, p);
    }

    public Tuple<double, double> XRange()
    {
        double min, max;
        Chart.GetXScaleRange(out min, out max);
        return Tuple.Create(min, max);
    }

    public Tuple<double, double> YRange()
    {
        double min, max;
        Chart.GetYScaleRange(AxisId, out min, out max);
        return Tuple.Create(min, max);
    }

    /// <summary>The chart as it paints now, drawn into a bitmap of the control's size.</summary>
    public Bitmap Snapshot()
    {
        var bmp = new Bitmap(Tee.Width, Tee.Height);
        using (var g = Graphics.FromImage(bmp))
            TChart.Draw(g);
        return bmp;
    }

    /// <summary>True when the pixel is clearly redder than it is blue (the curve and its slices are red).</summary>
    public static bool Reddish(Color c) { return c.R - c.B > 40; }

    public void Dispose()
    {
        Form.Dispose();
    }
}
