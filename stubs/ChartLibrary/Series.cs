// Stand-in for the charting library used by part 006 (libTeeChart), not the library itself:
// series storage (x/y values sorted by x, null points), data ranges and line/point drawing
// through the chart's Graphics3D. Written from the callers in part 006 only.
using System;
using System.Collections.Generic;
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Styles
{
	public enum TreatNullsStyle { Ignore, DoNotPaint }
	public enum PointerStyles { Circle, SmallDot }

	/// <summary>A growable list of doubles; Value is the raw storage, valid up to Count.</summary>
	public class ValueList
	{
		double[] m_Items = new double[16];

		public int Count { get; private set; }
		public double[] Value { get { return m_Items; } }
		/// <summary>Marks the values as OLE automation dates.</summary>
		public bool DateTime { get; set; }

		public double this[int i]
		{
			get { if (i < 0 || i >= Count) throw new ArgumentOutOfRangeException("i"); return m_Items[i]; }
		}

		internal void Insert(int index, double v)
		{
			if (Count == m_Items.Length)
				Array.Resize(ref m_Items, m_Items.Length * 2);
			Array.Copy(m_Items, index, m_Items, index + 1, Count - index);
			m_Items[index] = v;
			Count++;
		}

		public void RemoveRange(int start, int count)
		{
			if (start < 0 || count < 0 || start + count > Count)
				throw new ArgumentOutOfRangeException("count");
			Array.Copy(m_Items, start + count, m_Items, start, Count - start - count);
			Count -= count;
		}

		internal void Clear() { Count = 0; }

		/// <summary>Index of the first value greater than v (values sorted ascending).</summary>
		internal int UpperBound(double v)
		{
			int lo = 0, hi = Count;
			while (lo < hi)
			{
				int mid = (lo + hi) / 2;
				if (m_Items[mid] <= v) lo = mid + 1; else hi = mid;
			}
			return lo;
		}

		/// <summary>Index of the first value not less than v.</summary>
		internal int LowerBound(double v)
		{
			int lo = 0, hi = Count;
			while (lo < hi)
			{
				int mid = (lo + hi) / 2;
				if (m_Items[mid] < v) lo = mid + 1; else hi = mid;
			}
			return lo;
		}
	}

	/// <summary>Per-point colours; Color.Transparent marks a null point.</summary>
	public class ColorList
	{
		internal readonly List<Color> Items = new List<Color>();
		public int Count { get { return Items.Count; } }
		public void RemoveRange(int start, int count) { Items.RemoveRange(start, count); }
	}

	public class SeriesPointer
	{
		int m_HorizSize = 4, m_VertSize = 4;
		bool m_Visible;
		internal Action Changed;

		public int HorizSize { get { return m_HorizSize; } set { m_HorizSize = value; Changed?.Invoke(); } }
		public int VertSize { get { return m_VertSize; } set { m_VertSize = value; Changed?.Invoke(); } }
		public PointerStyles Style { get; set; } = PointerStyles.Circle;
		public bool Visible { get { return m_Visible; } set { m_Visible = value; Changed?.Invoke(); } }
		/// <summary>Empty (the default) paints the points in the series colour.</summary>
		public Color Color { get; set; }
		public ChartPen Pen { get; } = new ChartPen();
	}

	public class Series : TeeBase
	{
		Chart m_Chart;
		Color m_Color = Color.Red;
		protected ValueList vyValues;
		protected ValueList mandatory;
		/// <summary>Index range of the points to draw, set before Draw.</summary>
		protected int lastVisible = -1;
		internal int firstVisible;

		public Series() : this(null) { }

		public Series(Chart c)
		{
			XValues = new ValueList();
			vyValues = mandatory = new ValueList();
			if (c != null)
				Chart = c;
		}

		/// <summary>Setting the chart adds the series to it (and removes it from the former one).</summary>
		public override Chart Chart
		{
			get { return m_Chart; }
			set
			{
				if (m_Chart == value)
					return;
				Chart old = m_Chart;
				m_Chart = value;
				if (old != null)
					old.SeriesList.Remove(this);
				if (value != null)
					value.SeriesList.Add(this);
			}
		}

		public ValueList XValues { get; }
		public ValueList YValues { get { return vyValues; } }
		public ColorList Colors { get; } = new ColorList();
		public int Count { get { return XValues.Count; } }
		bool m_Active = true;
		Axis m_VertAxis;
		public bool Active { get { return m_Active; } set { m_Active = value; Repaint(); } }
		public bool Visible { get { return Active; } set { Active = value; } }
		public virtual Color Color { get { return m_Color; } set { m_Color = value; Repaint(); } }
		public object Tag { get; set; }
		public string Title { get; set; } = "";
		public bool TreatNaNAsNull { get; set; } = true;
		public TreatNullsStyle TreatNulls { get; set; } = TreatNullsStyle.Ignore;
		/// <summary>Vertical axis of the series; null means the chart's left axis.</summary>
		public Axis CustomVertAxis { get { return m_VertAxis; } set { m_VertAxis = value; Repaint(); } }
		public Axis GetHorizAxis { get { return m_Chart != null ? m_Chart.Axes.Bottom : null; } }
		public Axis GetVertAxis { get { return CustomVertAxis ?? (m_Chart != null ? m_Chart.Axes.Left : null); } }

		public event PaintChartEventHandler BeforeDrawValues;
		public event PaintChartEventHandler AfterDrawValues;

		/// <summary>The chart repaints when what the series shows changes.</summary>
		internal void Repaint() { m_Chart?.Repaint(); }

		public bool IsNull(int i)
		{
			return i >= 0 && i < Colors.Count && Colors.Items[i] == Color.Transparent;
		}

		static double ToDouble(object o)
		{
			if (o is DateTime)
				return ((DateTime)o).ToOADate();
			return Convert.ToDouble(o);
		}

		/// <summary>Stores a point at its place in x order and returns its index.</summary>
		int Insert(double x, double y, bool isNull)
		{
			int index = XValues.UpperBound(x);
			XValues.Insert(index, x);
			vyValues.Insert(index, y);
			if (Colors.Count < index)
				Colors.Items.AddRange(new Color[index - Colors.Count]);
			Colors.Items.Insert(Math.Min(index, Colors.Count), isNull ? Color.Transparent : Color.Empty);
			return index;
		}

		/// <summary>Adds x and y arrays of any numeric type or DateTime; without append the old points go first.</summary>
		public virtual void Add(Array xValues, Array yValues, bool append)
		{
			if (!append)
				Clear();
			int n = Math.Min(xValues.Length, yValues.Length);
			for (int i = 0; i < n; i++)
			{
				double y = ToDouble(yValues.GetValue(i));
				bool isNull = TreatNaNAsNull && double.IsNaN(y);
				Insert(ToDouble(xValues.GetValue(i)), isNull ? 0 : y, isNull);
			}
		}

		bool m_NextIsNull;

		public virtual int Add(double x, double y)
		{
			bool isNull = m_NextIsNull || (TreatNaNAsNull && double.IsNaN(y));
			m_NextIsNull = false;
			return Insert(x, isNull ? 0 : y, isNull);
		}

		/// <summary>A null y stores a null point.</summary>
		public int Add(DateTime x, double? y)
		{
			m_NextIsNull = !y.HasValue;
			return Add(x.ToOADate(), y ?? 0);
		}

		/// <summary>Appends y values at the next x indices.</summary>
		protected internal virtual void AddValues(Array source)
		{
			foreach (object o in source)
				Insert(Count, ToDouble(o), false);
		}

		public virtual void Clear()
		{
			XValues.Clear();
			vyValues.Clear();
			Colors.Items.Clear();
			Repaint();
		}

		public virtual void Delete(int index) { DeleteRange(index, 1); }
		public virtual void Delete(int index, int count) { DeleteRange(index, count); }
		public virtual void Delete(int index, int count, bool removeGap) { DeleteRange(index, count); }

		void DeleteRange(int index, int count)
		{
			if (index < 0 || index >= Count)
				return;
			count = Math.Min(count, Count - index);
			XValues.RemoveRange(index, count);
			vyValues.RemoveRange(index, count);
			if (index < Colors.Count)
				Colors.RemoveRange(index, Math.Min(count, Colors.Count - index));
			Repaint();
		}

		double Extreme(ValueList list, bool max)
		{
			bool any = false;
			double result = 0;
			for (int i = 0; i < list.Count; i++)
			{
				if (IsNull(i))
					continue;
				double v = list[i];
				if (double.IsNaN(v) || double.IsInfinity(v))
					continue;
				if (!any || (max ? v > result : v < result))
					result = v;
				any = true;
			}
			return result;
		}

		public virtual double MaxYValue() { return Extreme(vyValues, true); }
		public virtual double MinYValue() { return Extreme(vyValues, false); }
		internal double MaxXValue() { return Count == 0 ? 0 : XValues[Count - 1]; }
		internal double MinXValue() { return Count == 0 ? 0 : XValues[0]; }

		/// <summary>Draws the points firstVisible..lastVisible.</summary>
		public virtual void Draw()
		{
			for (int i = firstVisible; i <= lastVisible; i++)
				DrawValue(i);
		}

		protected internal virtual void DrawValue(int index) { }

		internal Graphics3D G { get { return m_Chart.Graphics; } }

		internal Point PointAt(int i)
		{
			return new Point(GetHorizAxis.CalcXPosValue(XValues[i]), GetVertAxis.CalcYPosValue(vyValues[i]));
		}

		/// <summary>Engine side of painting: visible range, BeforeDrawValues, Draw, AfterDrawValues.</summary>
		internal void Paint(Graphics3D g)
		{
			if (Count == 0 || m_Chart == null || GetVertAxis == null)
				return;
			Axis h = GetHorizAxis;
			firstVisible = Math.Max(0, XValues.LowerBound(h.Minimum) - 1);
			lastVisible = Math.Min(Count - 1, XValues.UpperBound(h.Maximum));
			if (firstVisible > lastVisible)
				return;
			if (!m_Chart.Aspect.ClipPoints)
				g.ClearClipRegions();
			else
				g.ClipRectangle(m_Chart.ChartRect.Left, m_Chart.ChartRect.Top, m_Chart.ChartRect.Right, m_Chart.ChartRect.Bottom);
			BeforeDrawValues?.Invoke(this, g);
			Draw();
			AfterDrawValues?.Invoke(this, g);
			g.ClearClipRegions();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Chart = null;
			base.Dispose(disposing);
		}
	}

	public class BaseLine : Series
	{
		public BaseLine() : this(null) { }
		public BaseLine(Chart c) : base(c) { LinePen.Changed = Repaint; }

		public ChartPen LinePen { get; } = new ChartPen();

		public override Color Color
		{
			get { return base.Color; }
			set { base.Color = value; LinePen.Color = value; }
		}

		bool m_PenUp = true;
		Point m_Last;

		/// <summary>Starts a new polyline at the given index.</summary>
		internal void MoveToPoint(int index)
		{
			m_PenUp = index < 0 || index >= Count || IsNull(index);
			if (!m_PenUp)
				m_Last = PointAt(index);
		}

		/// <summary>Draws the segment from the previous point to this one; null points break the line.</summary>
		internal void LineToPoint(int index, bool stairs)
		{
			if (IsNull(index))
			{
				if (TreatNulls != TreatNullsStyle.Ignore)
					m_PenUp = true;
				return;
			}
			Point p = PointAt(index);
			if (!m_PenUp)
			{
				Graphics3D g = G;
				if (stairs)
				{
					g.Line(m_Last.X, m_Last.Y, p.X, m_Last.Y);
					g.Line(p.X, m_Last.Y, p.X, p.Y);
				}
				else
					g.Line(m_Last.X, m_Last.Y, p.X, p.Y);
			}
			m_PenUp = false;
			m_Last = p;
		}

		internal void UseLinePen()
		{
			ChartPen pen = G.Pen;
			pen.Color = LinePen.Color;
			pen.Width = LinePen.Width;
			pen.Style = LinePen.Style;
			pen.Visible = LinePen.Visible;
		}
	}

	/// <summary>Series with point markers.</summary>
	public class CustomPoint : BaseLine
	{
		public CustomPoint() : this(null) { }
		public CustomPoint(Chart c) : base(c) { Pointer.Changed = Repaint; }

		public SeriesPointer Pointer { get; } = new SeriesPointer();

		internal void DrawPointer(int index)
		{
			if (!Pointer.Visible || IsNull(index))
				return;
			Point p = PointAt(index);
			int w = Math.Max(1, Pointer.HorizSize), h = Math.Max(1, Pointer.VertSize);
			var r = new Rectangle(p.X - w, p.Y - h, 2 * w, 2 * h);
			System.Drawing.Graphics canvas = G.GDIplusCanvas;
			using (var b = new SolidBrush(Pointer.Color.IsEmpty ? Color : Pointer.Color))
			{
				if (Pointer.Style == PointerStyles.SmallDot)
					canvas.FillRectangle(b, p.X, p.Y, 1, 1);
				else
				{
					canvas.FillEllipse(b, r);
					if (Pointer.Pen.Visible)
						using (Pen pen = Pointer.Pen.CreatePen())
							canvas.DrawEllipse(pen, r);
				}
			}
		}
	}

	public class Line : CustomPoint
	{
		public Line() { }
		public Line(Chart c) : base(c) { Pointer.Visible = false; }

		bool m_Stairs;
		public bool Stairs { get { return m_Stairs; } set { m_Stairs = value; Repaint(); } }

		public override void Draw()
		{
			UseLinePen();
			MoveToPoint(firstVisible);
			DrawPointer(firstVisible);
			base.Draw();
		}

		protected internal override void DrawValue(int index)
		{
			if (index != firstVisible)
			{
				LineToPoint(index, Stairs);
				DrawPointer(index);
			}
		}
	}

	public class Points : CustomPoint
	{
		public Points() { }
		public Points(Chart c) : base(c) { Pointer.Visible = true; }

		protected internal override void DrawValue(int index) { DrawPointer(index); }
	}

	/// <summary>A line without markers, drawn segment by segment.</summary>
	public class FastLine : BaseLine
	{
		public FastLine() { }
		public FastLine(Chart c) : base(c) { }

		bool m_DrawAllPoints = true, m_Stairs;
		public bool DrawAllPoints { get { return m_DrawAllPoints; } set { m_DrawAllPoints = value; Repaint(); } }
		public bool Stairs { get { return m_Stairs; } set { m_Stairs = value; Repaint(); } }

		/// <summary>Sets the pen, starts the line at the first visible point and returns its index.</summary>
		int PrepareFastLine()
		{
			UseLinePen();
			MoveToPoint(firstVisible);
			return firstVisible;
		}

		public override void Draw()
		{
			int start = PrepareFastLine();
			for (int i = start + 1; i <= lastVisible; i++)
				DrawValue(i);
		}

		protected internal override void DrawValue(int index) { LineToPoint(index, Stairs); }
	}
}
