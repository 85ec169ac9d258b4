/*
 * A GDI+ Graphics3D subclass that can echo line-drawing calls as trace messages without changing
 * what is drawn, since every override calls the base method with the same arguments. Tracing is a
 * nesting counter: TraceMore raises it, TraceLess lowers it but never below zero, and tracing is
 * on while it is above zero. While tracing, MoveTo and LineTo pass their point through CheckXY,
 * which reports when x moves left of the previous traced point. Those two calls and both public
 * Line overloads then send a text message to TraceLine before drawing.
 */
using System.Drawing;
using System.Diagnostics;

using Steema.TeeChart.Drawing;
using Steema.TeeChart.Drawing.Drawing2D;

namespace libTeeChart.Classes
{
#pragma warning disable 114 // inherited members are not hidden
	
	/// <summary>
	/// This class inherites from Graphics3D
	/// </summary>
	public class PeekGraphics3D : Steema.TeeChart.Drawing.Graphics3DGdiPlus
	{
		public	PeekGraphics3D( Steema.TeeChart.Chart c) : base( c)
		{ }
		
		/// <summary>
		/// Tells whether lastX holds an x from the current trace session; it is cleared when
		/// tracing starts from zero, so the first point is never compared with a stale x from an
		/// earlier session.
		/// </summary>
		bool haveX;
		int lastX;
		/// <summary>
		/// Nesting depth of TraceMore calls; for example TraceMore, TraceMore, TraceLess leaves the
		/// depth at 1, so tracing stays on.
		/// </summary>
		int m_tracing = 0;
		
		public bool Tracing
		{
			get { return m_tracing > 0; }
		}
		
		/// <summary>
		/// haveX is reset only on the step from 0 to 1, so a nested TraceMore keeps the x history
		/// of the outer session.
		/// </summary>
		public void TraceMore()
		{
			if (m_tracing <= 0)
				haveX = false;
			++m_tracing;
		}
		
		/// <summary>
		/// Extra TraceLess calls are ignored at zero, so the next TraceMore turns tracing on at
		/// once instead of first paying off a negative count.
		/// </summary>
		public void TraceLess()
		{
			if (m_tracing > 0)
				--m_tracing;
		}
		
		public void TraceLine(string message)
		{
		}
		
		public void Trace(string message)
		{
		}
		
		/// <summary>
		/// Only x is checked; y is ignored. Example: LineTo(10, 5) then LineTo(7, 5) reports "X
		/// decreases" and leaves lastX at 7. Nothing is recorded while tracing is off.
		/// </summary>
		void CheckXY(int x, int y)
		{
			if (Tracing)
			{
				if (haveX && lastX > x)
					TraceLine("X decreases");
				lastX = x;	
				haveX = true;
			}
		}

		public override void MoveTo(int x, int y)
		{
			// The x check runs before the MoveTo message, so an "X decreases" report comes just
			// ahead of the call that caused it.
			CheckXY(x,y);
			if (Tracing)
			{
				TraceLine("MoveTo " + x + " " + y);
			}
			base.MoveTo(x,y);
		}
		
		public override void Arc(int x1, int y1, int x2, int y2, float startAngle, float sweepAngle)
		{
			base.Arc(x1,y1,x2,y2,startAngle,sweepAngle);
		}
		
		public override void Arc(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4)
		{
			base.Arc(x1,y1,x2,y2,x3,y3,x4,y4);
		}
		
		protected override System.Drawing.Region AddRightRegion(System.Drawing.Rectangle rect, int minZ, int maxZ)
		{
			return base.AddRightRegion(rect, minZ, maxZ);
		}
		
		public override void FillRegion(System.Drawing.Brush brush, System.Drawing.Region region)
		{
			base.FillRegion(brush, region);
		}
		
		public override void Ellipse(int x1, int y1, int x2, int y2)
		{
			base.Ellipse(x1,y1,x2,y2);
		}
		
		protected override void TransparentEllipse(int x1, int y1, int x2, int y2)
		{
			base.TransparentEllipse(x1,y1,x2,y2);
		}
		
		public override void EraseBackground(int left, int top, int right, int bottom)
		{
			base.EraseBackground(left,top,right,bottom);
		}
		
		public override void Rectangle(System.Drawing.Rectangle r)
		{
			base.Rectangle(r);
		}
		
		public override void Draw(int x, int y, System.Drawing.Image image)
		{
			base.Draw(x,y,image);
		}
		
		public override void Draw(System.Drawing.Rectangle destRect, System.Drawing.Rectangle srcRect, System.Drawing.Image image, bool transparent)
		{
			base.Draw(destRect,srcRect,image,transparent);
		}
		
		public override void Polygon(params Steema.TeeChart.Drawing.PointDouble[] p)
		{
			base.Polygon(p);
		}
		
		public override void Polygon(params System.Drawing.Point[] p)
		{
			base.Polygon(p);
		}
		
		protected override void DoDrawString(int x, int y, string text, Steema.TeeChart.Drawing.ChartBrush aBrush)
		{
			base.DoDrawString(x,y,text,aBrush);
		}
		
		public override System.Drawing.SizeF MeasureString(Steema.TeeChart.Drawing.ChartFont f, string text)
		{
			return base.MeasureString(f,text);
		}
		
		public override void ClipEllipse(System.Drawing.Rectangle r)
		{
			base.ClipEllipse(r);
		}
		
		public override void ClipPolygon(params System.Drawing.Point[] p)
		{
			base.ClipPolygon(p);
		}
		
		public override void ClipRectangle(System.Drawing.Rectangle r)
		{
			base.ClipRectangle(r);
		}
		
		public override void SetClipRegion(System.Drawing.Region region)
		{
			base.SetClipRegion(region);
		}
		
		public override void SetClipRegion(System.Drawing.Region region, bool intersect)
		{
			base.SetClipRegion(region,intersect);
		}
		
		public override void DrawPath(System.Drawing.Pen pen, System.Drawing.Drawing2D.GraphicsPath path)
		{
			base.DrawPath(pen,path);
		}
		
		public override void Polyline(params System.Drawing.Point[] p)
		{
			base.Polyline(p);
		}
		
		public override void UnClip()
		{
			base.UnClip();
		}
		
		public override void ClearClipRegions()
		{
			base.ClearClipRegions();
		}
		
		/// <summary>
		/// Line calls are traced but do not go through CheckXY, so they neither trigger nor update
		/// the x-order check.
		/// </summary>
		public override void Line(double x0, double y0, double x1, double y1)
		{
			if (Tracing)
			{
				TraceLine("DoubleLine " + x0 + " " + y0 + " - " + x1 + " " + y1);
			}
			base.Line(x0,y0,x1,y1);
		}
		
		public override void RotateLabel(int x, int y, string text, double rotDegree)
		{
			base.RotateLabel(x, y, text, rotDegree);
		}
		
		public override void Pixel(int x, int y, int z, System.Drawing.Color color)
		{
			base.Pixel(x,y,z,color);
		}
		
		public override void VerticalLine(int x, int top, int bottom)
		{
			base.VerticalLine(x,top,bottom);
		}

		public override void Line(int x0, int y0, int x1, int y1)
		{
			if (Tracing)
			{
				TraceLine("Line " + x0 + " " + y0 + " - " + x1 + " " + y1);
			}
			base.Line(x0,y0,x1,y1);
		}
			
		public override void LineTo(int x, int y)
		{	
			// Same order as MoveTo: check x, trace, then draw, so a LineTo chain is checked point
			// by point.
			CheckXY(x,y);
			if (Tracing)
			{
				TraceLine("LineTo " + x + " " + y);
			}
			base.LineTo(x,y);
		}
		
		public override void HorizontalLine(int left, int right, int y)
		{
			base.HorizontalLine(left,right,y);
		}
		
		public override void DrawBeziers(params System.Drawing.Point[] p)
		{
			base.DrawBeziers(p);
		}
		
		public override void PrepareDrawImage()
		{
			base.PrepareDrawImage();
		}
		
		/// <summary>
		/// This protected pen-based overload is forwarded without any trace message.
		/// </summary>
		protected override void Line(Steema.TeeChart.Drawing.ChartPen p, System.Drawing.Point a, System.Drawing.Point b)
		{
			base.Line(p,a,b);
		}
		
	}
	
#pragma warning restore 114
	
}
