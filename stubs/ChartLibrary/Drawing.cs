// Stand-in for the charting library used by part 006 (libTeeChart), not the library itself:
// pens, brushes, fonts and the Graphics3D canvas, drawing with System.Drawing onto the paint
// Graphics or, between paints, directly onto the control. Written from the callers in part 006 only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Steema.TeeChart.Drawing
{
	public enum BufferStyle { None, DoubleBuffer }

	public struct PointDouble
	{
		public double X;
		public double Y;
		public PointDouble(double x, double y) { X = x; Y = y; }
	}

	public class ChartPen
	{
		Color m_Color = Color.Black;
		DashStyle m_Style = DashStyle.Solid;
		bool m_Visible = true;
		int m_Width = 1;
		/// <summary>Called on every change, so the owner can repaint its chart.</summary>
		internal Action Changed;

		public Color Color { get { return m_Color; } set { m_Color = value; Changed?.Invoke(); } }
		public DashStyle Style { get { return m_Style; } set { m_Style = value; Changed?.Invoke(); } }
		public bool Visible { get { return m_Visible; } set { m_Visible = value; Changed?.Invoke(); } }
		public int Width { get { return m_Width; } set { m_Width = value; Changed?.Invoke(); } }

		internal Pen CreatePen()
		{
			return new Pen(Visible ? Color : Color.Transparent, Math.Max(1, Width)) { DashStyle = Style };
		}
	}

	public class ChartBrush
	{
		HatchStyle m_Style;

		public Color Color { get; set; } = Color.White;
		/// <summary>Solid fill; false fills with the hatch Style.</summary>
		public bool Solid { get; set; } = true;
		public HatchStyle Style { get { return m_Style; } set { m_Style = value; Solid = false; } }
		/// <summary>0 (opaque) to 100 (invisible).</summary>
		public int Transparency { get; set; }

		internal Brush CreateBrush(Color color, int transparency)
		{
			int alpha = (int)(255 * (100 - Math.Max(0, Math.Min(100, transparency))) / 100.0);
			Color c = Color.FromArgb(alpha * color.A / 255, color);
			if (Solid)
				return new SolidBrush(c);
			return new HatchBrush(m_Style, c, Color.Transparent);
		}
	}

	/// <summary>A font with a colour. Disposing frees the GDI font; it is made again if used later.</summary>
	public class ChartFont : IDisposable
	{
		Font m_Font;
		readonly string m_Family;
		readonly FontStyle m_FontStyle;
		float m_Size;

		public ChartFont(Chart c, Font f)
		{
			m_Family = f.FontFamily.Name;
			m_FontStyle = f.Style;
			m_Size = f.SizeInPoints;
			m_Font = f;
		}

		public Color Color { get; set; } = Color.Black;

		/// <summary>Size in points.</summary>
		public int Size
		{
			get { return (int)Math.Round(m_Size); }
			set
			{
				if (value == Size || value <= 0)
					return;
				m_Size = value;
				Dispose();
			}
		}

		internal Font DrawingFont
		{
			get { return m_Font ?? (m_Font = new Font(m_Family, m_Size, m_FontStyle)); }
		}

		public void Dispose()
		{
			m_Font?.Dispose();
			m_Font = null;
		}
	}

	/// <summary>Back buffer of a double-buffered chart; holds only its size.</summary>
	public class TeeBuffer : IDisposable
	{
		internal Size Size;
		internal TeeBuffer(Size size) { Size = size; }
		public void Dispose() { }
	}

	/// <summary>
	/// Drawing surface of a chart. During a paint it draws onto the paint Graphics; between paints
	/// onto the control itself.
	/// </summary>
	public abstract class Graphics3D
	{
		readonly Chart m_Chart;
		readonly Stack<Graphics> m_Paints = new Stack<Graphics>();
		Graphics m_Direct;
		Bitmap m_Scratch;
		Graphics m_ScratchGraphics;
		Point m_Pos;

		protected Graphics3D(Chart c) { m_Chart = c; }

		public ChartBrush Brush { get; } = new ChartBrush();
		public ChartPen Pen { get; } = new ChartPen();
		public ChartFont Font { get; set; } = new ChartFont(null, new Font(FontFamily.GenericSansSerif, 8f));
		public Chart Chart { get { return m_Chart; } }
		public BufferStyle BufferStyle { get; set; }
		public TeeBuffer BackBuffer { get; set; }
		public bool Supports3DText { get; set; }

		/// <summary>The Graphics drawn on now.</summary>
		public Graphics GDIplusCanvas
		{
			get
			{
				if (m_Paints.Count > 0)
					return m_Paints.Peek();
				if (m_Direct == null)
				{
					var owner = m_Chart?.Parent as System.Windows.Forms.Control;
					if (owner != null && owner.IsHandleCreated && !owner.IsDisposed)
						m_Direct = owner.CreateGraphics();
					else
					{
						m_Scratch = m_Scratch ?? new Bitmap(1, 1);
						return m_ScratchGraphics ?? (m_ScratchGraphics = Graphics.FromImage(m_Scratch));
					}
				}
				return m_Direct;
			}
		}

		internal void BeginPaint(Graphics g)
		{
			m_Paints.Push(g);
			if (BufferStyle == BufferStyle.DoubleBuffer && BackBuffer == null && m_Chart != null)
				BackBuffer = new TeeBuffer(new Size(m_Chart.Width, m_Chart.Height));
		}

		internal void EndPaint()
		{
			Graphics g = m_Paints.Pop();
			g.ResetClip();
		}

		/// <summary>Drops the direct canvas so that the next use matches the control's new size.</summary>
		internal void ResetCanvas()
		{
			m_Direct?.Dispose();
			m_Direct = null;
		}

		Pen m_GdiPen;
		string m_GdiPenKey;

		/// <summary>A GDI pen matching Pen; kept while Pen is unchanged, disposed on change.</summary>
		Pen CurrentPen()
		{
			string key = Pen.Color.ToArgb() + "/" + Pen.Width + "/" + Pen.Style + "/" + Pen.Visible;
			if (m_GdiPen == null || key != m_GdiPenKey)
			{
				m_GdiPen?.Dispose();
				m_GdiPen = Pen.CreatePen();
				m_GdiPenKey = key;
			}
			return m_GdiPen;
		}

		public void FillRectangle(Brush b, int x, int y, int w, int h) { GDIplusCanvas.FillRectangle(b, x, y, w, h); }

		/// <summary>Draws text at x, y in Font and Font.Color.</summary>
		public void TextOut(int x, int y, string t)
		{
			using (var b = new SolidBrush(Font.Color))
				GDIplusCanvas.DrawString(t ?? "", Font.DrawingFont, b, x, y);
		}

		/// <summary>Clips to the rectangle given by its left, top, right and bottom.</summary>
		public void ClipRectangle(int l, int t, int r, int b) { ClipRectangle(System.Drawing.Rectangle.FromLTRB(l, t, r, b)); }

		public virtual void MoveTo(int x, int y) { m_Pos = new Point(x, y); }

		public virtual void LineTo(int x, int y)
		{
			Line(m_Pos.X, m_Pos.Y, x, y);
			m_Pos = new Point(x, y);
		}

		public virtual void Line(int x0, int y0, int x1, int y1)
		{
			if (Pen.Visible)
				GDIplusCanvas.DrawLine(CurrentPen(), x0, y0, x1, y1);
		}

		public virtual void Line(double x0, double y0, double x1, double y1)
		{
			if (Pen.Visible)
				GDIplusCanvas.DrawLine(CurrentPen(), (float)x0, (float)y0, (float)x1, (float)y1);
		}

		protected virtual void Line(ChartPen p, Point a, Point b)
		{
			if (!p.Visible)
				return;
			using (Pen pen = p.CreatePen())
				GDIplusCanvas.DrawLine(pen, a, b);
		}

		public virtual void VerticalLine(int x, int top, int bottom) { Line(x, top, x, bottom); }
		public virtual void HorizontalLine(int left, int right, int y) { Line(left, y, right, y); }

		public virtual void Arc(int x1, int y1, int x2, int y2, float startAngle, float sweepAngle)
		{
			GDIplusCanvas.DrawArc(CurrentPen(), System.Drawing.Rectangle.FromLTRB(x1, y1, x2, y2), startAngle, sweepAngle);
		}

		public virtual void Arc(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4)
		{
			var r = System.Drawing.Rectangle.FromLTRB(x1, y1, x2, y2);
			double cx = (x1 + x2) / 2.0, cy = (y1 + y2) / 2.0;
			double a1 = Math.Atan2(y3 - cy, x3 - cx) * 180 / Math.PI;
			double a2 = Math.Atan2(y4 - cy, x4 - cx) * 180 / Math.PI;
			double sweep = a1 - a2;
			if (sweep < 0) sweep += 360;
			Arc(r.Left, r.Top, r.Right, r.Bottom, (float)a1, (float)-sweep);
		}

		protected virtual Region AddRightRegion(System.Drawing.Rectangle rect, int minZ, int maxZ) { return new Region(rect); }
		public virtual void FillRegion(Brush brush, Region region) { GDIplusCanvas.FillRegion(brush, region); }

		public virtual void Ellipse(int x1, int y1, int x2, int y2)
		{
			var r = System.Drawing.Rectangle.FromLTRB(x1, y1, x2, y2);
			using (Brush b = Brush.CreateBrush(Brush.Color, Brush.Transparency))
				GDIplusCanvas.FillEllipse(b, r);
			if (Pen.Visible)
				GDIplusCanvas.DrawEllipse(CurrentPen(), r);
		}

		protected virtual void TransparentEllipse(int x1, int y1, int x2, int y2)
		{
			if (Pen.Visible)
				GDIplusCanvas.DrawEllipse(CurrentPen(), System.Drawing.Rectangle.FromLTRB(x1, y1, x2, y2));
		}

		public virtual void EraseBackground(int left, int top, int right, int bottom)
		{
			Color c = m_Chart != null ? m_Chart.Panel.Color : Color.White;
			using (var b = new SolidBrush(c))
				GDIplusCanvas.FillRectangle(b, System.Drawing.Rectangle.FromLTRB(left, top, right, bottom));
		}

		public virtual void Rectangle(System.Drawing.Rectangle r)
		{
			using (Brush b = Brush.CreateBrush(Brush.Color, Brush.Transparency))
				GDIplusCanvas.FillRectangle(b, r);
			if (Pen.Visible)
				GDIplusCanvas.DrawRectangle(CurrentPen(), r);
		}

		public virtual void Draw(int x, int y, Image image) { GDIplusCanvas.DrawImage(image, x, y); }

		/// <summary>Copies srcRect of the image to destRect.</summary>
		public virtual void Draw(System.Drawing.Rectangle destRect, System.Drawing.Rectangle srcRect, Image image, bool transparent)
		{
			GDIplusCanvas.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
		}

		public virtual void Polygon(params PointDouble[] p)
		{
			var points = new PointF[p.Length];
			for (int i = 0; i < p.Length; i++)
				points[i] = new PointF((float)p[i].X, (float)p[i].Y);
			using (Brush b = Brush.CreateBrush(Brush.Color, Brush.Transparency))
				GDIplusCanvas.FillPolygon(b, points);
			if (Pen.Visible)
				GDIplusCanvas.DrawPolygon(CurrentPen(), points);
		}

		public virtual void Polygon(params Point[] p)
		{
			using (Brush b = Brush.CreateBrush(Brush.Color, Brush.Transparency))
				GDIplusCanvas.FillPolygon(b, p);
			if (Pen.Visible)
				GDIplusCanvas.DrawPolygon(CurrentPen(), p);
		}

		protected virtual void DoDrawString(int x, int y, string text, ChartBrush aBrush)
		{
			using (var b = new SolidBrush(aBrush.Color))
				GDIplusCanvas.DrawString(text, Font.DrawingFont, b, x, y);
		}

		public virtual SizeF MeasureString(ChartFont f, string text)
		{
			return GDIplusCanvas.MeasureString(text ?? "", f.DrawingFont);
		}

		public virtual void ClipEllipse(System.Drawing.Rectangle r)
		{
			using (var path = new GraphicsPath())
			{
				path.AddEllipse(r);
				GDIplusCanvas.SetClip(path);
			}
		}

		public virtual void ClipPolygon(params Point[] p)
		{
			using (var path = new GraphicsPath())
			{
				path.AddPolygon(p);
				GDIplusCanvas.SetClip(path);
			}
		}

		public virtual void ClipRectangle(System.Drawing.Rectangle r) { GDIplusCanvas.SetClip(r); }
		public virtual void SetClipRegion(Region region) { GDIplusCanvas.Clip = region; }
		public virtual void SetClipRegion(Region region, bool intersect) { GDIplusCanvas.SetClip(region, intersect ? CombineMode.Intersect : CombineMode.Replace); }
		public virtual void DrawPath(Pen pen, GraphicsPath path) { GDIplusCanvas.DrawPath(pen, path); }

		public virtual void Polyline(params Point[] p)
		{
			if (p.Length > 1 && Pen.Visible)
				GDIplusCanvas.DrawLines(CurrentPen(), p);
		}

		public virtual void UnClip() { GDIplusCanvas.ResetClip(); }
		public virtual void ClearClipRegions() { GDIplusCanvas.ResetClip(); }

		public virtual void RotateLabel(int x, int y, string text, double rotDegree)
		{
			Graphics g = GDIplusCanvas;
			var state = g.Save();
			g.TranslateTransform(x, y);
			g.RotateTransform((float)-rotDegree);
			using (var b = new SolidBrush(Font.Color))
				g.DrawString(text, Font.DrawingFont, b, 0, 0);
			g.Restore(state);
		}

		/// <summary>
		/// This stub ignores the z argument and always fills the single pixel at x, y, whereas
		/// TeeChart's own canvas projects the point through its 3D view using z.
		/// </summary>
		public virtual void Pixel(int x, int y, int z, Color color)
		{
			using (var b = new SolidBrush(color))
				GDIplusCanvas.FillRectangle(b, x, y, 1, 1);
		}

		public virtual void DrawBeziers(params Point[] p)
		{
			if (p.Length >= 4 && Pen.Visible)
				GDIplusCanvas.DrawBeziers(CurrentPen(), p);
		}

		public virtual void PrepareDrawImage() { }
	}

	public class Graphics3DGdiPlus : Graphics3D
	{
		public Graphics3DGdiPlus(Chart c) : base(c) { }
	}
}

namespace Steema.TeeChart.Drawing.Drawing2D
{
	/// <summary>Holds nothing; part 006 only imports this namespace.</summary>
	internal static class NamespaceMarker { }
}

namespace Steema.TeeChart.Functions
{
	/// <summary>Holds nothing; part 006 only imports this namespace.</summary>
	internal static class NamespaceMarker { }
}
