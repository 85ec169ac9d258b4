// Stand-in for the charting library used by part 006 (libTeeChart), not the library itself:
// chart tools (colour lines with dragging, colour bands, rectangles) that register with a chart,
// draw themselves and receive its mouse events. Written from the callers in part 006 only.
using System;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Tools
{
	public delegate void ColorLineToolOnDragEventHandler(object sender);
	public delegate void RectangleToolResizingEventHandler(object sender, EventArgs e);

	/// <summary>A tool belongs to at most one chart; setting Chart registers it there.</summary>
	public class Tool : TeeBase
	{
		Chart m_Chart;
		/// <summary>The tool that owns this one (a band's lines), which lends it its chart.</summary>
		internal Tool Host;

		public Tool() { }
		public Tool(Chart c) { Chart = c; }

		public override Chart Chart
		{
			get { return m_Chart ?? Host?.Chart; }
			set
			{
				if (m_Chart == value)
					return;
				Chart old = m_Chart;
				m_Chart = value;
				if (old != null)
					old.Tools.Remove(this);
				if (value != null)
					value.Tools.Add(this);
				Repaint(old);
				Repaint(value);
			}
		}

		public bool Active { get; set; } = true;

		internal virtual bool Behind { get { return false; } }

		protected internal virtual void MouseEvent(MouseEventKinds kind, MouseEventArgs e, ref Cursor c) { }

		internal virtual void Draw(Graphics3D g) { }

		static void Repaint(Chart c) { c?.Owner?.Invalidate(); }

		internal void Repaint() { Repaint(Chart); }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Chart = null;
			base.Dispose(disposing);
		}
	}

	public class ToolAxis : Tool
	{
		Axis m_Axis;

		public ToolAxis() { }
		public ToolAxis(Chart c) : base(c) { }
		/// <summary>Registers the tool with the axis' chart.</summary>
		public ToolAxis(Axis a) : base(a?.ParentChart) { m_Axis = a; }

		public Axis Axis { get { return m_Axis; } set { SetAxis(value); } }

		protected internal virtual void SetAxis(Axis value) { m_Axis = value; }
	}

	/// <summary>A line across the plot at Value of its axis, which the mouse can drag.</summary>
	public class ColorLine : ToolAxis
	{
		const int HitTolerance = 3;
		double m_Value;
		bool m_Dragging;

		public ColorLine() { }
		public ColorLine(Chart c) : base(c) { }

		public double Value { get { return m_Value; } set { m_Value = value; Repaint(); } }
		public ChartPen Pen { get; } = new ChartPen();
		public bool AllowDrag { get; set; } = true;
		public bool DrawBehind { get; set; }
		/// <summary>Lets a drag move the line past the axis ends.</summary>
		public bool NoLimitDrag { get; set; }

		public event EventHandler DragLine;
		public event ColorLineToolOnDragEventHandler EndDragLine;

		internal override bool Behind { get { return DrawBehind; } }

		/// <summary>Pixel of the line along its axis.</summary>
		int LinePos { get { return Axis.CalcPosValue(m_Value); } }

		internal bool IsNear(Point p)
		{
			if (Axis == null || Chart == null)
				return false;
			Rectangle r = Chart.ChartRect;
			return Axis.Horizontal ? Math.Abs(p.X - LinePos) <= HitTolerance && p.Y >= r.Top && p.Y <= r.Bottom
				: Math.Abs(p.Y - LinePos) <= HitTolerance && p.X >= r.Left && p.X <= r.Right;
		}

		protected internal override void MouseEvent(MouseEventKinds kind, MouseEventArgs e, ref Cursor c)
		{
			if (Axis == null || !Active)
				return;
			switch (kind)
			{
				case MouseEventKinds.Down:
					if (AllowDrag && e.Button == MouseButtons.Left && IsNear(e.Location))
						m_Dragging = true;
					break;
				case MouseEventKinds.Move:
					if (m_Dragging)
					{
						double v = Axis.CalcPosPoint(Axis.Horizontal ? e.X : e.Y);
						if (!NoLimitDrag)
							v = Math.Max(Math.Min(Axis.Minimum, Axis.Maximum), Math.Min(Math.Max(Axis.Minimum, Axis.Maximum), v));
						Value = v;
						DragLine?.Invoke(this, EventArgs.Empty);
					}
					if (m_Dragging || (AllowDrag && IsNear(e.Location)))
						c = Axis.Horizontal ? Cursors.VSplit : Cursors.HSplit;
					break;
				case MouseEventKinds.Up:
					if (m_Dragging)
					{
						m_Dragging = false;
						EndDragLine?.Invoke(this);
					}
					break;
			}
		}

		internal override void Draw(Graphics3D g)
		{
			if (Axis == null || !Pen.Visible || Chart == null)
				return;
			Rectangle r = Chart.ChartRect;
			int p = LinePos;
			using (Pen pen = Pen.CreatePen())
			{
				if (Axis.Horizontal)
					g.GDIplusCanvas.DrawLine(pen, p, r.Top, p, r.Bottom);
				else
					g.GDIplusCanvas.DrawLine(pen, r.Left, p, r.Right, p);
			}
		}
	}

	/// <summary>A translucent band between Start and End of its axis; its edges can be dragged.</summary>
	public class ColorBand : ToolAxis
	{
		public ColorBand() { CreateLines(); }
		public ColorBand(Chart c) : base(c) { CreateLines(); }

		void CreateLines()
		{
			StartLine = new ColorLine { Host = this, AllowDrag = false };
			EndLine = new ColorLine { Host = this, AllowDrag = false };
			StartLine.Pen.Visible = EndLine.Pen.Visible = false;
		}

		public ColorLine StartLine { get; private set; }
		public ColorLine EndLine { get; private set; }
		public double Start { get { return StartLine.Value; } set { StartLine.Value = value; } }
		public double End { get { return EndLine.Value; } set { EndLine.Value = value; } }
		public ChartBrush Brush { get; } = new ChartBrush { Color = Color.Silver };
		public ChartPen Pen { get; } = new ChartPen();
		public Color Color { get { return Brush.Color; } set { Brush.Color = value; } }
		/// <summary>Percent, 0 opaque to 100 invisible.</summary>
		public int Transparency { get; set; }
		public bool DrawBehind { get; set; } = true;
		public bool ResizeStart { get { return StartLine.AllowDrag; } set { StartLine.AllowDrag = value; } }
		public bool ResizeEnd { get { return EndLine.AllowDrag; } set { EndLine.AllowDrag = value; } }

		internal override bool Behind { get { return DrawBehind; } }

		protected internal override void SetAxis(Axis value)
		{
			base.SetAxis(value);
			StartLine.Axis = value;
			EndLine.Axis = value;
			Repaint();
		}

		protected internal override void MouseEvent(MouseEventKinds kind, MouseEventArgs e, ref Cursor c)
		{
			if (!Active)
				return;
			StartLine.MouseEvent(kind, e, ref c);
			EndLine.MouseEvent(kind, e, ref c);
		}

		internal override void Draw(Graphics3D g)
		{
			if (Axis == null || Chart == null)
				return;
			Rectangle plot = Chart.ChartRect;
			int a = Axis.CalcPosValue(Start), b = Axis.CalcPosValue(End);
			Rectangle r = Axis.Horizontal ? Rectangle.FromLTRB(Math.Min(a, b), plot.Top, Math.Max(a, b), plot.Bottom)
				: Rectangle.FromLTRB(plot.Left, Math.Min(a, b), plot.Right, Math.Max(a, b));
			r.Intersect(plot);
			if (r.Width <= 0 && r.Height <= 0)
				return;
			using (Brush brush = Brush.CreateBrush(Brush.Color, Transparency))
				g.GDIplusCanvas.FillRectangle(brush, r);
			if (Pen.Visible)
				using (Pen pen = Pen.CreatePen())
					g.GDIplusCanvas.DrawRectangle(pen, r);
		}
	}

	public class TextShape
	{
		public ChartBrush Brush { get; } = new ChartBrush();
		public ChartPen Pen { get; } = new ChartPen();
	}

	/// <summary>A rectangle in pixels that the mouse can move and resize.</summary>
	public class RectangleTool : Tool
	{
		const int Grip = 4;
		bool m_Moving, m_Resizing;
		Point m_Last;
		protected bool isEditing;

		public RectangleTool(Chart c) : base(c) { }

		public bool AllowDrag { get; set; } = true;
		public bool AllowEdit { get; set; }
		public bool AllowResize { get; set; } = true;
		public bool AutoSize { get; set; }
		public TextShape Shape { get; } = new TextShape();
		public int Left { get; set; }
		public int Top { get; set; }
		public int Width { get; set; } = 50;
		public int Height { get; set; } = 50;

		public event RectangleToolResizingEventHandler Resizing;

		Rectangle Bounds { get { return new Rectangle(Left, Top, Width, Height); } }

		protected internal override void MouseEvent(MouseEventKinds kind, MouseEventArgs e, ref Cursor c)
		{
			if (!Active)
				return;
			Rectangle grip = new Rectangle(Left + Width - Grip, Top + Height - Grip, 2 * Grip, 2 * Grip);
			switch (kind)
			{
				case MouseEventKinds.Down:
					if (e.Button != MouseButtons.Left)
						break;
					m_Resizing = AllowResize && grip.Contains(e.Location);
					m_Moving = !m_Resizing && AllowDrag && Bounds.Contains(e.Location);
					m_Last = e.Location;
					break;
				case MouseEventKinds.Move:
					if (m_Resizing)
					{
						Width = Math.Max(1, Width + e.X - m_Last.X);
						Height = Math.Max(1, Height + e.Y - m_Last.Y);
						Resizing?.Invoke(this, EventArgs.Empty);
						Repaint();
					}
					else if (m_Moving)
					{
						Left += e.X - m_Last.X;
						Top += e.Y - m_Last.Y;
						Repaint();
					}
					m_Last = e.Location;
					if (m_Resizing || (AllowResize && grip.Contains(e.Location)))
						c = Cursors.SizeNWSE;
					break;
				case MouseEventKinds.Up:
					m_Moving = m_Resizing = false;
					break;
			}
		}

		internal override void Draw(Graphics3D g)
		{
			using (Brush b = Shape.Brush.CreateBrush(Shape.Brush.Color, Shape.Brush.Transparency))
				g.GDIplusCanvas.FillRectangle(b, Bounds);
			if (Shape.Pen.Visible)
				using (Pen p = Shape.Pen.CreatePen())
					g.GDIplusCanvas.DrawRectangle(p, Bounds);
		}
	}
}
