/*
 * Helpers for drawing rectangle outlines and for undoing them through a DoubleBufferer.
 * DrawOpenRectangle traces the outline with MoveTo and LineTo, and RestoreOpenRectangle restores
 * exactly the one-pixel edges such an outline covers. The animation methods pair these calls: at
 * each step they wait until that step's share of the duration has passed, restore the previous
 * outline, then draw the next interpolated one. The pen colour and style are set only for the
 * first outline and are then left on the Graphics3D for the later steps.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Drawing.Printing;

using Steema.TeeChart.Drawing;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Functions;


namespace libTeeChart.DrawingTools
{
	public static class BuffererExtensions
	{
		/// <summary>
		/// The edges are inclusive: the top strip spans Left to Right, so it is Width+1 wide. The
		/// bottom and left strips are skipped when they coincide with the top and right strips,
		/// that is for zero height or zero width.
		/// </summary>
		public static void RestoreOpenRectangle(this DoubleBufferer bufferer, Rectangle rect)
		{
			if (bufferer == null)
				throw new ArgumentNullException("bufferer");
			bufferer.Restore(
				new Rectangle(
					rect.Left, rect.Top, rect.Width + 1, 1));
			bufferer.Restore(
				new Rectangle(
					rect.Right, rect.Top, 1, rect.Height + 1));
			if (rect.Top != rect.Bottom)
				bufferer.Restore(
					new Rectangle(
						rect.Left, rect.Bottom, rect.Width + 1, 1));
			if (rect.Left != rect.Right)
				bufferer.Restore(
					new Rectangle(
						rect.Left, rect.Top, 1, rect.Height + 1));
		}
	}
	
	public static class Graphics3DExtensions
	{
		public static void DrawOpenRectangle(this Graphics3D g, Rectangle rect, Color color, DashStyle dashStyle)
		{
			if (g == null)
				throw new ArgumentNullException("g");
			
			g.Pen.Color = color;
			g.Pen.Style = dashStyle;
			
			DrawOpenRectangle(g, rect);
		}
		public static void DrawOpenRectangle(this Graphics3D g, Rectangle rect)
		{
			if (g == null)
				throw new ArgumentNullException("g");
			
			// The closing LineTo ends at the start point, so all four edges are drawn, including
			// the corner pixels that RestoreOpenRectangle covers.
			g.MoveTo(rect.Left, rect.Top);
			g.LineTo(rect.Right, rect.Top);
			g.LineTo(rect.Right, rect.Bottom);
			g.LineTo(rect.Left, rect.Bottom);
			g.LineTo(rect.Left, rect.Top);		
		}
	}
	
	public static class AnimationTools
	{
		public static void SleepUntil(DateTime endTime)
		{
			// The wait is measured against a fixed end time, so the time spent drawing between
			// steps is absorbed instead of added to the total.
			TimeSpan rest = endTime - DateTime.Now;
			
			if (rest <= TimeSpan.Zero)
				return;  // all gone!
			
			Thread.Sleep(rest);
		}
		
		public static void AnimateOpenRectangle(this Graphics3D g, DoubleBufferer bufferer, Rectangle from, Rectangle to, Color color, DashStyle dashStyle, int steps, TimeSpan duration)
		{
			if (g == null)
				throw new ArgumentNullException("g");
			DateTime startTime = DateTime.Now;
			
			g.DrawOpenRectangle(from, color, dashStyle);
			
			int diffLeft 	= to.Left 	- from.Left;
			int diffTop 	= to.Top 	- from.Top;
			int diffWidth 	= to.Width 	- from.Width;
			int diffHeight 	= to.Height - from.Height;
			
			Rectangle actRect = from;
			// Steps run for i from 0 to steps-1, and integer division truncates. Example: Left
			// going from 0 to 100 in 4 steps gives 0, 25, 50 and 75, and the final 100 is drawn
			// after the loop. When steps is 0 or less the loop is skipped.
			for (int i=0; i<steps; ++i)
			{
				SleepUntil(startTime + new TimeSpan(duration.Ticks * i / steps));
				// The previous outline is erased before the new one is drawn, so only one outline
				// is ever left on screen.
				bufferer.RestoreOpenRectangle(actRect);

				actRect = new Rectangle(
					from.Left 	+ diffLeft 	* i / steps, 
					from.Top 	+ diffTop 	* i / steps, 
					from.Width 	+ diffWidth * i / steps, 
					from.Height + diffHeight* i / steps);
				g.DrawOpenRectangle(actRect);
			}
			
			SleepUntil(startTime + duration);
			// Erases the last interpolated outline, then draws the exact target, which the loop
			// itself never reaches.
			bufferer.RestoreOpenRectangle(actRect);
			g.DrawOpenRectangle(to);
		}
		
		public static void AnimateFilledRectangle(this Graphics3D g, DoubleBufferer bufferer, Rectangle from, Rectangle to, Color color, DashStyle dashStyle, int steps, TimeSpan duration)
		{
			if (g == null)
				throw new ArgumentNullException("g");
			DateTime startTime = DateTime.Now;
			
			g.DrawOpenRectangle(from, color, dashStyle);
			
			int diffLeft 	= to.Left 	- from.Left;
			int diffTop 	= to.Top 	- from.Top;
			int diffWidth 	= to.Width 	- from.Width;
			int diffHeight 	= to.Height - from.Height;
			
			Rectangle actRect = from;
			// Unlike the open animation, i runs from 1 to steps, so the last pass already reaches
			// the target rectangle and nothing is drawn after the loop.
			for (int i=1; i<=steps; ++i)
			{
				SleepUntil(startTime + new TimeSpan(duration.Ticks * i / steps));
				
				bufferer.RestoreTo(from, actRect);

				actRect = new Rectangle(
					from.Left 	+ diffLeft 	* i / steps, 
					from.Top 	+ diffTop 	* i / steps, 
					from.Width 	+ diffWidth * i / steps, 
					from.Height + diffHeight* i / steps);
				g.DrawOpenRectangle(actRect);
			}
			
			SleepUntil(startTime + duration);
		}	
	}	
}
