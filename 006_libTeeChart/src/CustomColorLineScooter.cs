/*
 * A scooter backed by a CustomColorLine tool placed on the chart's bottom axis. The constructor
 * subscribes to the chart's MouseMove and AfterDraw events, and DetachFromEvents removes the same
 * two handlers. On each mouse move the pointer's x is turned into an axis value stored in the
 * line, and the line is shown only while the pointer lies within the axis pixel range. After each
 * redraw, if the scooter is active and its pen is visible, a date-time label is drawn at the
 * line's screen position.
 */
using System;
using System.Drawing;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Tools;
using Steema.TeeChart;

namespace libTeeChart
{
		
	public class CustomColorLineScooter : IImplicitScooter
	{
		readonly CustomColorLine m_Line;
		readonly TimeChart m_Chart;

		/// <summary>
		/// The default line is blue, dash-dot, drawn behind the series, cannot be dragged and
		/// starts inactive, so nothing shows until Active is set.
		/// </summary>
		public CustomColorLineScooter(TimeChart chart) : this(CreateLine(chart), chart)
		{}
		
		public CustomColorLineScooter(CustomColorLine line, TimeChart chart)
		{
			// Both arguments are checked before any field is set, so handlers are never attached
			// for an object that failed to construct.
			if (line == null) {
				throw new ArgumentNullException("line");
			}
			if (chart == null) {
				throw new ArgumentNullException("chart");
			}
			
			m_Line = line;
			m_Chart = chart;
			
			AttachToEvents();
		}

		static CustomColorLine CreateLine(TimeChart chart)
		{
			CustomTeeChart c = chart.TeeChart as CustomTeeChart;
			return new CustomColorLine(c) {
				Axis = c.Chart.Axes.Bottom,
				DrawBehind = true,
				AllowDrag = false,
				Pen = {Color = Color.Blue, Style = System.Drawing.Drawing2D.DashStyle.DashDot},
				Active = false
			};
		}
		
		protected void AttachToEvents()
		{
			if (m_Chart == null)
				return;
			
			m_Chart.TeeChart.MouseMove += HandleMouseMoved;
			m_Chart.TeeChart.AfterDraw += HandleAfterDraw;
		}
		
		protected void DetachFromEvents()
		{
			if (m_Chart == null)
				return;

			m_Chart.TeeChart.MouseMove -= HandleMouseMoved;
			m_Chart.TeeChart.AfterDraw -= HandleAfterDraw;
		}

		#region IImplicitScooter implementation
		
		public bool Active {
			get { return m_Line.Active; }
			set { m_Line.Active = value; }
		}
		
		public bool Visible {
			get { return m_Line.Pen.Visible; }
			set { m_Line.Pen.Visible = value; }
		}

		/// <summary>
		/// Value is null while the pen is hidden; otherwise it is the axis value last set from the
		/// mouse position.
		/// </summary>
		public double? Value {
			get {
				if (!Visible)
					return null;
				else
					return m_Line.Value;
			}
		}
		
		/// <summary>
		/// Recomputed from the axis on each read, so the pixel position follows any zoom or scroll
		/// since the value was set.
		/// </summary>
		public int XPosValue {
			get { return m_Line.Axis.CalcXPosValue(m_Line.Value); }
		}

		public Color Color {
			get{ return m_Line.Pen.Color; }
			set {
				if (m_Line.Pen.Color == value)
					return;
				m_Line.Pen.Color = value;
			}
		}
		
		#endregion

		/// <summary>
		/// The value is written even when the pointer is outside the axis; for example, an xPos
		/// left of IStartPos still updates m_Line.Value, but the method returns false.
		/// </summary>
		private bool IsScreenPosAboveXAxis(int xPos)
		{
			Axis xAxis = m_Chart.TeeChart.Axes.Bottom;
			// note: this a rough estimation, update the date/time value as if
			// we are visible, and then return whether we actually are.
			m_Line.Value = xAxis.CalcPosPoint(xPos);
			return (xPos >= xAxis.IStartPos && xPos <= xAxis.IEndPos);
		}
		
		private void HandleMouseMoved(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_Line.Visible = IsScreenPosAboveXAxis(e.X);
		}

		private void HandleAfterDraw(object sender, Graphics3D g)
		{
			if (!Active)
				return;
			
			if (!Visible)
				return;
			
			DrawLabel(g);
		}

		private void DrawLabel(Graphics3D g)
		{
			// Value is read again because it returns null whenever the pen is hidden;
			// ScooterTools.DrawLabel uses g.Font if the chart supplies no font, and its returned
			// rectangle is not needed here.
			double? actValue = Value;
			if (actValue == null)
				return;
			
			ChartFont font = m_Chart.GetFontForScooterLabel();
			
			ScooterTools.DrawLabel(actValue.Value, XPosValue, m_Chart, g, font, Color);
		}
	}
}
