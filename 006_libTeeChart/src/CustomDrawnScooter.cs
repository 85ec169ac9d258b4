/*
 * A scooter that draws its own dash-dot vertical line and date-time label straight onto the
 * chart's Graphics3D instead of using a chart tool. It implements ITempRenderer. Render records
 * the pointer's x and its bottom-axis value, draws the line across the span of the visible
 * vertical axes, and remembers the line's x and the label rectangle. Erase restores those areas
 * from the DoubleBufferer and clears the recorded state, so Value stays null after an erase until
 * a later Render succeeds. The expected order for each pointer move is Erase first, then Render.
 */
using System;
using System.Drawing;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Drawing.Drawing2D;
using Steema.TeeChart.Tools;
using Steema.TeeChart;
using DALRIREX.Chart;
using System.Windows.Forms;

namespace libTeeChart
{
	
	public class CustomDrawnScooter : IImplicitScooter, ITempRenderer
	{
		readonly TimeChart m_Chart;
		
		bool m_Active;
		bool m_Visible;
		double? m_Value;
		/// <summary>
		/// Screen x of the line currently on screen, or null when nothing needs restoring.
		/// </summary>
		int? m_LastDrawnValue;
		/// <summary>
		/// Label area to restore; null when no label was drawn, for example when DrawLabel found
		/// the position outside the draw area.
		/// </summary>
		Rectangle? m_LastLabelRect;
		
		int m_XPosValue;
		int m_YBottom;
		int m_YTop;

		Color m_Color;

		public CustomDrawnScooter(TimeChart chart)
		{
			m_Chart = chart;
			m_Color = Color.Blue;
			
			// Active starts true, while Visible keeps its default of false and is not changed by
			// rendering.
			m_Active = true;
		}

		#region IImplicitScooter implementation
		
		public bool Active
		{
			get { return m_Active; }
			set { m_Active = value; }
		}
		
		public bool Visible
		{
			get { return m_Visible; }
			set { m_Visible = value; }
		}

		public double? Value
		{
			get { return m_Value; }
		}
		
		public int XPosValue
		{
			get { return m_XPosValue; }
		}

		public Color Color
		{
			get{ return m_Color; }
			set {
				if (m_Color == value)
					return;
				m_Color = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Half-open test in control coordinates: a control 100 pixels wide accepts x from 0 to 99.
		/// </summary>
		public static bool Contains(Control ctl, Point pos)
		{
			return pos.X >= 0 && pos.X < ctl.Width && pos.Y >= 0 && pos.Y < ctl.Height;
		}
		
		/// <summary>
		/// Takes the widest span over all visible vertical axes. Example: axes at 50..200 and
		/// 30..150 give top 30 and bottom 200. With no such axis the span falls back to 0..1.
		/// </summary>
		private void UpdateScooterTopBottom()
		{
			bool notSet = true;
			m_YTop = 0;
			m_YBottom = 1;
			
			Axes axes = m_Chart.TeeChart.Axes;
			for (int i=0; i<axes.Count; ++i)
			{
				Axis axis = axes[i];
				if (!axis.Visible)
					continue;
				if (axis.Horizontal)
					continue;
				if (notSet)
				{
					m_YTop = axis.IStartPos;
					m_YBottom = axis.IEndPos;
					notSet = false;
				}
				else
				{
					m_YTop = Math.Min(m_YTop, axis.IStartPos);
					m_YBottom = Math.Max(m_YBottom, axis.IEndPos);
				}
			}
		}
		
		void UndrawPrevious(DoubleBufferer bufferer)
		{
			if (m_LastDrawnValue == null)
				return;  // nothing to un-draw
			
			// Restores a 3-pixel strip from x-1 to x+1 over the span found by the last
			// UpdateScooterTopBottom call.
			Rectangle rect = new Rectangle(m_LastDrawnValue.Value - 1, m_YTop, 3, m_YBottom - m_YTop);
			bufferer.Restore(rect);
			m_LastDrawnValue = null;
			m_Value = null;
			
			if (m_LastLabelRect != null)
			{
				bufferer.Restore(m_LastLabelRect.Value);
				m_LastLabelRect = null;
			}
		}
		
		#region ITempRenderer implementation
		void ITempRenderer.Erase(Point newPosition, DoubleBufferer bufferer)
		{
			// newPosition is not used; the erase always targets what the last Render drew.
			UndrawPrevious(bufferer);
		}

		void ITempRenderer.Render(Point pos, DoubleBufferer bufferer)
		{
			if (!Active)
				return;
			if (!Contains(m_Chart, pos))
				return;
			
			TChart tchart = m_Chart.TeeChart;
			Axis xAxis = tchart.Axes.Bottom;
			
			// Positions outside the bottom axis pixel range draw nothing, and because Erase has
			// already cleared the state, nothing is left recorded.
			if (xAxis.IStartPos > pos.X || xAxis.IEndPos < pos.X)
				return;
			
			m_XPosValue = pos.X;
			m_Value = xAxis.CalcPosPoint(m_XPosValue);
			
			
			// Do the actual drawing
			UpdateScooterTopBottom();
			
			Graphics3D g = tchart.Graphics3D;
			// Colour and dash style are set on the chart's shared pen and stay set after this call
			// returns.
			g.Pen.Color = Color;
			g.Pen.Style = System.Drawing.Drawing2D.DashStyle.DashDot;
			g.MoveTo(m_XPosValue, m_YTop);
			g.LineTo(m_XPosValue, m_YBottom);

			m_LastDrawnValue = m_XPosValue;
			
			ChartFont font = m_Chart.GetFontForScooterLabel();
			
			// m_Value was assigned a few lines above, so reading .Value here has a value to
			// return.
			m_LastLabelRect = ScooterTools.DrawLabel(m_Value.Value, m_XPosValue, m_Chart, g , font, Color);
		}
		#endregion
	}

}
