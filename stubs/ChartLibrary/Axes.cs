// Stand-in for the charting library used by part 006 (libTeeChart), not the library itself:
// axes with automatic ranges, value/pixel conversion over the plot rectangle, label steps and
// formats, and their drawing with System.Drawing. Written from the callers in part 006 only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart
{
	public enum AxisLabelStyle { Auto, Value }
	public enum PositionUnits { Percent, Pixels }

	public class TicksPen : ChartPen
	{
		public int Length { get; set; } = 4;
	}

	public class GridPen : ChartPen
	{
		public GridPen() { Color = Color.Silver; Style = DashStyle.Dot; }
	}

	public class AxisLinePen : ChartPen { }

	public class AxisTitle
	{
		string m_Text = "";
		internal Action Changed;

		public int Angle { get; set; }
		public string Text { get { return m_Text; } set { m_Text = value; Changed?.Invoke(); } }
		public bool Visible { get; set; } = true;
		public ChartPen Pen { get; } = new ChartPen();
		public ChartFont Font { get; } = new ChartFont(null, new Font(FontFamily.GenericSansSerif, 8f));
		public Bevel Bevel { get; } = new Bevel();
	}

	public class AxisLabels
	{
		string m_ValueFormat = "";
		bool m_Visible = true;
		internal Action Changed;

		public string ValueFormat { get { return m_ValueFormat; } set { m_ValueFormat = value; Changed?.Invoke(); } }
		public AxisLabelStyle Style { get; set; } = AxisLabelStyle.Auto;
		public int Angle { get; set; }
		public bool AutoSize { get; set; } = true;
		public bool ClipText { get; set; }
		public int Separation { get; set; } = 10;
		public bool OnAxis { get; set; } = true;
		public ChartFont Font { get; } = new ChartFont(null, new Font(FontFamily.GenericSansSerif, 8f));
		/// <summary>Measured height of the label text; 0 until the axis has been drawn.</summary>
		public int Height { get; internal set; }
		public bool Visible { get { return m_Visible; } set { m_Visible = value; Changed?.Invoke(); } }
		public bool LabelsAsLocalTime { get; set; } = true;
		public string DateTimeFormat { get; set; } = "";
		public Bevel Bevel { get; } = new Bevel();
	}

	public class CustomAxes : IEnumerable
	{
		readonly Chart m_Chart;
		internal readonly List<Axis> List = new List<Axis>();

		internal CustomAxes(Chart chart) { m_Chart = chart; }

		public int Count { get { return List.Count; } }

		public int Add(Axis a)
		{
			if (!List.Contains(a))
				List.Add(a);
			a.ParentChart = m_Chart;
			return List.IndexOf(a);
		}

		public void Remove(Axis a) { List.Remove(a); }

		public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
	}

	public class Axes
	{
		internal Axes(Chart chart)
		{
			Left = new Axis(false, false, chart);
			Right = new Axis(false, true, chart);
			Top = new Axis(true, true, chart);
			Bottom = new Axis(true, false, chart);
			Depth = new Axis(false, true, chart) { Visible = false, IsDepth = true };
			DepthTop = new Axis(true, true, chart) { Visible = false, IsDepth = true };
			Custom = new CustomAxes(chart);
		}

		public Axis Left { get; }
		public Axis Right { get; }
		public Axis Top { get; }
		public Axis Bottom { get; }
		public Axis Depth { get; }
		public Axis DepthTop { get; }
		public CustomAxes Custom { get; }

		/// <summary>The standard axes followed by the custom ones.</summary>
		internal List<Axis> All
		{
			get
			{
				var all = new List<Axis> { Left, Top, Right, Bottom, Depth, DepthTop };
				all.AddRange(Custom.List);
				return all;
			}
		}

		public int Count { get { return 6 + Custom.Count; } }
		public Axis this[int i] { get { return All[i]; } }
	}

	public class Axis : Component
	{
		internal Chart ParentChart;
		internal bool IsDepth;
		double m_Min, m_Max;

		public Axis() : this(false, false, null) { }
		public Axis(Chart c) : this(false, false, c) { }
		public Axis(IContainer container) : this(false, false, null) { container?.Add(this); }

		public Axis(bool horiz, bool isOtherSide, Chart c)
		{
			Horizontal = horiz;
			OtherSide = isOtherSide;
			ParentChart = c;
			MinorTicks.Length = 2;
			// The chart repaints when what the axis shows changes.
			Grid.Changed = AxisPen.Changed = Ticks.Changed = MinorTicks.Changed = Title.Changed = Labels.Changed = Repaint;
		}

		public AxisLabels Labels { get; } = new AxisLabels();
		public AxisTitle Title { get; } = new AxisTitle();
		public TicksPen Ticks { get; } = new TicksPen();
		public TicksPen MinorTicks { get; } = new TicksPen();
		public GridPen Grid { get; } = new GridPen();
		public AxisLinePen AxisPen { get; } = new AxisLinePen();
		public PositionUnits PositionUnits { get; set; } = PositionUnits.Percent;
		public bool Visible { get; set; } = true;
		public double ZPosition { get; set; }
		public bool AutomaticMaximum { get; set; } = true;
		public bool AutomaticMinimum { get; set; } = true;
		public bool Automatic
		{
			get { return AutomaticMaximum && AutomaticMinimum; }
			set { AutomaticMaximum = AutomaticMinimum = value; }
		}
		public int MinorTickCount { get; set; } = 3;
		public bool OtherSide { get; set; }
		public bool Horizontal { get; set; }
		/// <summary>Percent of the plot size where the axis starts and ends.</summary>
		public double StartPosition { get; set; } = 0;
		public double EndPosition { get; set; } = 100;
		/// <summary>Offset of the axis line from its plot edge, in PositionUnits; negative is further out.</summary>
		public double RelativePosition { get; set; }
		public int MinimumOffset { get; set; }
		public int MaximumOffset { get; set; }
		public double Increment { get; set; }

		public double Minimum { get { return m_Min; } set { m_Min = value; AutomaticMinimum = false; Repaint(); } }
		public double Maximum { get { return m_Max; } set { m_Max = value; AutomaticMaximum = false; Repaint(); } }

		public void SetMinMax(double min, double max)
		{
			Automatic = false;
			m_Min = min;
			m_Max = max;
			Repaint();
		}

		void Repaint() { ParentChart?.Repaint(); }

		Rectangle PlotRect { get { return ParentChart != null ? ParentChart.ChartRect : Rectangle.Empty; } }

		/// <summary>First pixel of the axis: left end for horizontal, top end for vertical axes.</summary>
		public int IStartPos
		{
			get
			{
				Rectangle r = PlotRect;
				return Horizontal ? r.Left + (int)Math.Round(r.Width * StartPosition / 100.0) + MinimumOffset
					: r.Top + (int)Math.Round(r.Height * StartPosition / 100.0) + MaximumOffset;
			}
		}

		public int IEndPos
		{
			get
			{
				Rectangle r = PlotRect;
				return Horizontal ? r.Left + (int)Math.Round(r.Width * EndPosition / 100.0) - MaximumOffset
					: r.Top + (int)Math.Round(r.Height * EndPosition / 100.0) - MinimumOffset;
			}
		}

		public int IAxisSize { get { return IEndPos - IStartPos; } }

		IEnumerable<Series> SeriesOnAxis
		{
			get
			{
				if (ParentChart == null)
					yield break;
				foreach (Series s in ParentChart.ActiveSeries)
					if ((Horizontal ? s.GetHorizAxis : s.GetVertAxis) == this)
						yield return s;
			}
		}

		bool HasData(out double min, out double max, bool xValues)
		{
			min = max = 0;
			bool any = false;
			foreach (Series s in SeriesOnAxis)
			{
				if (s.Count == 0)
					continue;
				double smin = xValues ? s.MinXValue() : s.MinYValue();
				double smax = xValues ? s.MaxXValue() : s.MaxYValue();
				if (!any || smin < min) min = smin;
				if (!any || smax > max) max = smax;
				any = true;
			}
			return any;
		}

		/// <summary>Smallest X of the series on this axis (0 without data).</summary>
		public double MinXValue { get { double a, b; HasData(out a, out b, true); return a; } }
		public double MaxXValue { get { double a, b; HasData(out a, out b, true); return b; } }
		public double MinYValue { get { double a, b; HasData(out a, out b, false); return a; } }
		public double MaxYValue { get { double a, b; HasData(out a, out b, false); return b; } }

		/// <summary>Recomputes the automatic ends of the range from the series on this axis.</summary>
		public void AdjustMaxMin()
		{
			if (!AutomaticMinimum && !AutomaticMaximum)
				return;
			double min, max;
			if (!HasData(out min, out max, Horizontal))
				return;
			CalcMinMax(ref min, ref max);
			if (AutomaticMinimum) m_Min = min;
			if (AutomaticMaximum) m_Max = max;
		}

		/// <summary>Widens an empty range around its value.</summary>
		public void CalcMinMax(ref double min, ref double max)
		{
			if (min != max)
				return;
			double delta = min == 0 ? 1 : Math.Abs(min) * 0.01;
			if (IsDateTime)
				delta = 1.0 / 86400.0;
			min -= delta;
			max += delta;
		}

		double Span { get { return m_Max - m_Min; } }

		/// <summary>Pixel to value.</summary>
		public double CalcPosPoint(int p)
		{
			int size = IEndPos - IStartPos;
			if (size == 0)
				return m_Min;
			return Horizontal ? m_Min + (p - IStartPos) * Span / size : m_Max - (p - IStartPos) * Span / size;
		}

		/// <summary>Value to pixel along the axis (x for horizontal, y for vertical axes).</summary>
		public int CalcPosValue(double v)
		{
			return Horizontal ? CalcXPosValue(v) : CalcYPosValue(v);
		}

		public int CalcXPosValue(double v) { return ToPixel(IStartPos + Ratio(v) * (IEndPos - IStartPos)); }
		public int CalcYPosValue(double v) { return ToPixel(IEndPos - Ratio(v) * (IEndPos - IStartPos)); }

		double Ratio(double v) { return Span == 0 ? 0 : (v - m_Min) / Span; }

		static int ToPixel(double p)
		{
			if (double.IsNaN(p)) return 0;
			return (int)Math.Round(Math.Max(-1e7, Math.Min(1e7, p)));
		}

		/// <summary>Moves the range by a number of pixels, as a panning drag does.</summary>
		internal void Pan(int pixels)
		{
			int size = IEndPos - IStartPos;
			if (size == 0 || Span == 0)
				return;
			double delta = pixels * Span / size;
			if (Horizontal)
				delta = -delta;
			SetMinMax(m_Min + delta, m_Max + delta);
		}

		/// <summary>Area of the axis line, ticks and labels, for hit tests.</summary>
		public Rectangle AxisRect()
		{
			int pos = Position;
			int width = Ticks.Length + Labels.Height + Labels.Separation / 2 + 4;
			if (Horizontal)
				return OtherSide ? Rectangle.FromLTRB(IStartPos, pos - width, IEndPos, pos)
					: Rectangle.FromLTRB(IStartPos, pos, IEndPos, pos + width);
			return OtherSide ? Rectangle.FromLTRB(pos, IStartPos, pos + width, IEndPos)
				: Rectangle.FromLTRB(pos - width, IStartPos, pos, IEndPos);
		}

		/// <summary>Pixel of the axis line across the axis direction.</summary>
		internal int Position
		{
			get
			{
				Rectangle r = PlotRect;
				double offset = PositionUnits == PositionUnits.Pixels ? RelativePosition
					: RelativePosition * (Horizontal ? r.Height : r.Width) / 100.0;
				if (Horizontal)
					return OtherSide ? r.Top - (int)offset : r.Bottom + (int)offset;
				return OtherSide ? r.Right - (int)offset : r.Left + (int)offset;
			}
		}

		internal bool IsDateTime
		{
			get
			{
				if (!Horizontal)
					return false;
				foreach (Series s in SeriesOnAxis)
					if (s.XValues.DateTime)
						return true;
				return false;
			}
		}

		/// <summary>Room the axis takes outside the plot rectangle, in pixels.</summary>
		internal int Extent(Graphics g)
		{
			int size = Ticks.Length + 2;
			if (Labels.Visible)
				size += (int)g.MeasureString("0", Labels.Font.DrawingFont).Height + 2;
			if (Title.Visible && !string.IsNullOrEmpty(Title.Text))
				size += (int)g.MeasureString(Title.Text, Title.Font.DrawingFont).Height + 2;
			return size;
		}

		string FormatValue(double v)
		{
			if (IsDateTime)
			{
				string format = string.IsNullOrEmpty(Labels.DateTimeFormat) ? "G" : Labels.DateTimeFormat;
				DateTime t = DateTime.FromOADate(v);
				if (Labels.LabelsAsLocalTime)
					t = t.ToLocalTime();
				return t.ToString(format, CultureInfo.CurrentCulture);
			}
			if (Math.Abs(v) < Math.Abs(Span) * 1e-12)
				v = 0;
			string valueFormat = string.IsNullOrEmpty(Labels.ValueFormat) ? "#,##0.###" : Labels.ValueFormat;
			return v.ToString(valueFormat, CultureInfo.CurrentCulture);
		}

		static readonly double[] s_DateSteps =
		{
			0.001, 0.002, 0.005, 0.01, 0.02, 0.05, 0.1, 0.2, 0.5, 1, 2, 5, 10, 15, 30, 60, 120, 300, 600, 900, 1800,
			3600, 7200, 10800, 21600, 43200, 86400, 2 * 86400, 7 * 86400, 14 * 86400, 30 * 86400, 91 * 86400, 182 * 86400, 365 * 86400
		};

		/// <summary>
		/// Label step: wide enough that labels of the given size don't overlap, and at least Increment
		/// while the span holds two such steps (a narrower zoom still gets labels).
		/// </summary>
		double LabelStep(double labelPixels)
		{
			int size = Math.Abs(IEndPos - IStartPos);
			if (Span <= 0 || size <= 0)
				return 0;
			double minStep = Span * labelPixels / size;
			if (Increment * 2 <= Span)
				minStep = Math.Max(Increment, minStep);
			if (IsDateTime)
			{
				foreach (double s in s_DateSteps)
					if (s / 86400.0 >= minStep)
						return s / 86400.0;
				return Math.Ceiling(minStep / 365.0) * 365.0;
			}
			double p = Math.Pow(10, Math.Floor(Math.Log10(minStep)));
			foreach (double m in new[] { 1.0, 2.0, 5.0, 10.0 })
				if (m * p >= minStep * (1 - 1e-9))
					return m * p;
			return 10 * p;
		}

		List<KeyValuePair<double, string>> m_Labels = new List<KeyValuePair<double, string>>();

		/// <summary>Works out the labels of this paint; GetAxisLabel fires once per label, again for all when a wider text widens the step.</summary>
		internal void PrepareLabels(Graphics g)
		{
			m_Labels = MakeLabels(g);
		}

		/// <summary>Values and texts of the labels to draw, after the GetAxisLabel event.</summary>
		List<KeyValuePair<double, string>> MakeLabels(Graphics g)
		{
			var result = new List<KeyValuePair<double, string>>();
			if (IsDepth || ParentChart == null || !Visible)
				return result;
			if (Span <= 0 || double.IsNaN(Span) || double.IsInfinity(Span))
				return result;
			Font font = Labels.Font.DrawingFont;
			bool along = Horizontal == (Labels.Angle % 180 == 0);
			Func<string, double> extent = text => { SizeF size = g.MeasureString(text, font); return along ? size.Width : size.Height; };
			// Labels are spaced by the widest text drawn: a text wider than the end value's widens the step.
			double textPixels = extent(FormatValue(Math.Abs(m_Max) > Math.Abs(m_Min) ? m_Max : m_Min));
			while (true)
			{
				result.Clear();
				double step = LabelStep(textPixels + Math.Max(4, Labels.Separation));
				if (step <= 0)
					return result;
				double first = Math.Ceiling(m_Min / step - 1e-9) * step, widest = 0;
				for (int i = 0; i < 1000; i++)
				{
					double v = first + i * step;
					if (v > m_Max + step * 1e-9)
						break;
					string text = Labels.Visible ? ParentChart.FormatLabel(this, FormatValue(v)) : "";
					widest = Math.Max(widest, extent(text));
					result.Add(new KeyValuePair<double, string>(v, text));
				}
				if (widest <= textPixels)
					return result;
				textPixels = widest;
			}
		}

		internal void DrawGrid(Graphics g)
		{
			if (!Grid.Visible || IsDepth || ParentChart == null)
				return;
			Rectangle r = ParentChart.ChartRect;
			using (Pen pen = Grid.CreatePen())
				foreach (var label in m_Labels)
				{
					int p = CalcPosValue(label.Key);
					if (Horizontal)
						g.DrawLine(pen, p, r.Top, p, r.Bottom);
					else
						g.DrawLine(pen, r.Left, p, r.Right, p);
				}
		}

		/// <summary>Draws the axis line, ticks, labels and title.</summary>
		internal void Draw(Graphics g)
		{
			if (IsDepth || ParentChart == null)
				return;
			int pos = Position;
			int start = IStartPos, end = IEndPos;
			// Outward direction: down for the bottom axis, left for a left axis.
			int dir = OtherSide ? -1 : 1;
			if (!Horizontal)
				dir = -dir;
			if (AxisPen.Visible)
				using (Pen pen = AxisPen.CreatePen())
				{
					if (Horizontal) g.DrawLine(pen, start, pos, end, pos);
					else g.DrawLine(pen, pos, start, pos, end);
				}
			Font font = Labels.Font.DrawingFont;
			Labels.Height = (int)Math.Ceiling(g.MeasureString("0", font).Height);
			var labels = m_Labels;
			int outer = pos + dir * Ticks.Length;
			using (Pen tick = Ticks.CreatePen())
			using (Pen minor = MinorTicks.CreatePen())
			using (var brush = new SolidBrush(Labels.Font.Color))
			{
				for (int i = 0; i < labels.Count; i++)
				{
					int p = CalcPosValue(labels[i].Key);
					if (Ticks.Visible)
						DrawAcross(g, tick, p, pos, outer);
					if (MinorTicks.Visible && i + 1 < labels.Count && MinorTickCount > 0)
						for (int m = 1; m <= MinorTickCount; m++)
						{
							double v = labels[i].Key + (labels[i + 1].Key - labels[i].Key) * m / (MinorTickCount + 1);
							DrawAcross(g, minor, CalcPosValue(v), pos, pos + dir * MinorTicks.Length);
						}
					if (Labels.Visible)
						DrawText(g, labels[i].Value, font, brush, p, outer + dir * 2, dir, Labels.Angle);
				}
				if (Title.Visible && !string.IsNullOrEmpty(Title.Text))
				{
					int offset = Ticks.Length + 4 + (Labels.Visible ? Labels.Height : 0);
					using (var titleBrush = new SolidBrush(Title.Font.Color))
						DrawText(g, Title.Text, Title.Font.DrawingFont, titleBrush, (start + end) / 2, pos + dir * offset, dir, Title.Angle);
				}
			}
		}

		void DrawAcross(Graphics g, Pen pen, int along, int from, int to)
		{
			if (Horizontal) g.DrawLine(pen, along, from, along, to);
			else g.DrawLine(pen, from, along, to, along);
		}

		/// <summary>Draws text centred on 'along', starting at 'across' and growing in direction dir.</summary>
		static void DrawTextAt(Graphics g, string text, Font font, Brush brush, float x, float y, int angle)
		{
			var state = g.Save();
			g.TranslateTransform(x, y);
			g.RotateTransform(-angle);
			g.DrawString(text, font, brush, 0, 0);
			g.Restore(state);
		}

		void DrawText(Graphics g, string text, Font font, Brush brush, int along, int across, int dir, int angle)
		{
			SizeF sz = g.MeasureString(text, font);
			bool rotated = angle % 180 != 0;
			float w = rotated ? sz.Height : sz.Width, h = rotated ? sz.Width : sz.Height;
			float left, top;
			if (Horizontal)
			{
				left = along - w / 2;
				top = dir > 0 ? across : across - h;
			}
			else
			{
				top = along - h / 2;
				left = dir > 0 ? across : across - w;
			}
			if (rotated)
				DrawTextAt(g, text, font, brush, left, top + h, 90);
			else
				g.DrawString(text, font, brush, left, top);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && ParentChart != null)
				ParentChart.Axes.Custom.Remove(this);
			base.Dispose(disposing);
		}
	}
}
