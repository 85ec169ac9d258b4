using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Steema.TeeChart;


using AxisPlacement = DALRIREX.Chart.DockPosition;

namespace libTeeChart
{
	/// <summary>
	/// Implements the IAxisLayOutManager, for the TeeChart class
	/// </summary>
	public class AxisLayOutManager: IAxisLayOutManager
	{
		/// <summary>
		/// The reference to the TeeChart
		/// </summary>
		readonly CustomTeeChart m_Chart;

		/// <summary>
		/// The current fontsize
		/// </summary>
		int m_FontSize;
		#region Constants
		const int AXISPLACEMENTMARGIN = 5;
		const int MINIMALMPANELMARGIN = 1; // percentage

		const int MINIMALTEXTSIZE = 8; // pixel
		const int MAXIMALTEXTSIZE = 10; // pixel

		const double HIDETITLEPIXEL = 150.0; //pixel

		const int MINIMALLABELHEIGHT = 25; // pixel. If axis labels are not visible the label height is 0, 
											//but to calculate the margin the label height must be greater then 0.

		const int AXISWIDTH = 6;
		const int MINTICKSIZE = 5;
		const int TICKSIZE = 9;
		const int MINTICKCOUNT = 5;
		const int TICKSEPARATION = 3;
		#endregion

		#region Suppress visual updates
		/// <summary>
		/// Nesting depth of BeginChanges calls; while it is above zero, Refresh only records that a
		/// refresh was requested.
		/// </summary>
		int m_SuppressVisualUpdates =0;
		bool m_VisualUpdatesWasSuppressed =false;
		private void SuppressVisualUpdates()
		{
			m_SuppressVisualUpdates++;

		}
		private void AllowVisualUpdates()
		{
			m_SuppressVisualUpdates--;
			// The deferred refresh runs once, and only when the outermost EndChanges brings the
			// depth back to zero.
			if ( (m_SuppressVisualUpdates == 0) && (m_VisualUpdatesWasSuppressed == true))
			{
				Refresh();
				m_VisualUpdatesWasSuppressed = false;
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Contruct the AxisLayOutManager
		/// </summary>
		/// <param name="chart">The TeeChart</param>
		public AxisLayOutManager(CustomTeeChart chart)
		{
			if ( chart == null )
				throw new ArgumentNullException( "You have to define a chart" );

			m_Chart = chart;

			m_AxisPosition = new Dictionary<CustomAxis, bool>();

			Init();
		}
		#endregion

		#region Refresh type
		/// <summary>
		/// Starts as Reinit, so every refresh forces font sizes, title visibility and a redraw
		/// until FastRefresh is set.
		/// </summary>
		RefreshType m_RefreshType = RefreshType.Reinit;
		/// <summary>
		/// Gets the font size in points for the axis. This value is the same for all axis and it is calculated 
		/// based on the chart size
		/// </summary>
		public float FontSize
		{
			get
			{
				// Reading this property can resize the fonts of every axis; in Reinit mode it does
				// so on every read.
				CheckTextSize((FastRefresh ? RefreshType.Update : RefreshType.Reinit));
				return m_FontSize;
			}
		}
		/// <summary>
		/// Tells the class that it must perform only a fast refresh
		/// </summary>
		public bool FastRefresh
		{
			get
			{
				return (m_RefreshType == RefreshType.Update);
			}
			set
			{
				m_RefreshType = (value ? RefreshType.Update : RefreshType.Reinit);
			}
		}
		#endregion

		private void Init()
		{
			m_Chart.Panel.MarginLeft = 0;
			m_Chart.Panel.MarginRight = 0;

		}

		#region Axis Management
		/// <summary>
		/// Create a new Y axis for the chart
		/// </summary>
		/// <param name="Dockposition">The placement of the new Axis</param>
		/// <returns>The newly created axis</returns>
		public CustomAxis CreateAxis(AxisPlacement Dockposition)
		{
			CustomAxis newaxis;
			if ( Dockposition == AxisPlacement.left)
			{
				newaxis = new CustomAxis(false, false, m_Chart.Chart);
				newaxis.Title.Angle = 90;
			}
			else
			{
				newaxis = new CustomAxis(false, true, m_Chart.Chart);
				newaxis.Title.Angle = 90;
			}

			// Defaults
			newaxis.Labels.Angle = 90;
			newaxis.PositionUnits = PositionUnits.Pixels;

			// Make all axis visible by default
			newaxis.Visible = true;

			newaxis.ZPosition = 0;

			newaxis.Automatic = false;

			newaxis.Labels.AutoSize = true;
			newaxis.Labels.ClipText = true;

			newaxis.Grid.Visible = false;

			// Ticks length
			newaxis.MinorTicks.Length = MINTICKSIZE;
			newaxis.Ticks.Length = TICKSIZE;
			newaxis.MinorTickCount = MINTICKCOUNT;

			// Separation between ticks and labels
			newaxis.Labels.Separation = TICKSEPARATION;

			// Make labels on axes (not ticks)
			newaxis.Labels.OnAxis = true;
			newaxis.AutoFormat = false;

			m_Chart.Axes.Custom.Add(newaxis);

			// The side is remembered because the stacked layout overwrites OtherSide, and the
			// side-by-side layout restores it from this map.
			m_AxisPosition[newaxis] = newaxis.OtherSide;

			Refresh();

			return newaxis;
		}
		/// <summary>
		/// Remove the axis from the chart
		/// </summary>
		/// <param name="axis">The axis to remove</param>
		public void RemoveYAxis(CustomAxis axis)
		{
			m_Chart.Axes.Custom.Remove(axis);
			m_AxisPosition.Remove(axis); 
			Refresh();
		}

		/// <summary>
		/// Changes the axis placement
		/// </summary>
		/// <param name="axis">The TeeChart axis to move</param>
		/// <param name="Dockposition">The new placement</param>
		public void SetDockPosition(CustomAxis axis, AxisPlacement Dockposition)
		{
			if ( Dockposition == AxisPlacement.left)
			{
				axis.OtherSide = false;
				axis.Title.Angle = 90;
			}
			else
			{
				axis.OtherSide = true ;
				axis.Title.Angle = 90;
			}
			// Records the side of this axis only; while stacked, the others hold the alternated
			// sides written by the vertical layout, not their chosen placement.
			m_AxisPosition[axis] = axis.OtherSide;
			Refresh();
		}
		/// <summary>
		/// Saves the current state of the AxisPosition
		/// </summary>
		void SaveState()
		{
			foreach (CustomAxis axis in m_Chart.Axes.Custom )
			{
				m_AxisPosition[axis] = axis.OtherSide;
			}
		}

		/// <summary>
		/// Makes the axis visible
		/// </summary>
		/// <param name="axis">The axis to make visible</param>
		public void SetAxisVisible(CustomAxis axis, bool visible)
		{
			axis.Visible = visible;
			Refresh();
		}
		/// <summary>
		/// Tests if a axis is visible
		/// </summary>
		/// <param name="axis">The axis to check</param>
		/// <returns>True when visible, false when not</returns>
		public bool GetAxisVisible(CustomAxis axis)
		{
			return axis.Visible;
		}

		/// <summary>
		/// Fetches the dockposition from the Axis
		/// </summary>
		/// <param name="axis">The axis to check</param>
		/// <returns>The dockposition</returns>
		public AxisPlacement GetDockPosition(CustomAxis axis)
		{
			if (axis.OtherSide)
				return AxisPlacement.right;
			return AxisPlacement.left; 
		}

		/// <summary>
		/// Fetch the axis format
		/// </summary>
		/// <param name="axis">The axis to check</param>
		/// <returns>The axis format</returns>
		public string GetYScaleFormat(CustomAxis axis)
		{
			return axis.ManualFormat;
		}

		/// <summary>
		/// Sets the format for the axis labels
		/// </summary>
		/// <param name="axis">The axis to format</param>
		/// <param name="format">The format</param>
		public void SetScaleFormat(CustomAxis axis, string format)
		{
			axis.ManualFormat = format;
			Refresh();
		}

		/// <summary>
		/// Sets the name of the axis
		/// </summary>
		/// <param name="axis">The axis to name</param>
		/// <param name="name">The name</param>
		public void SetYScaleName(CustomAxis axis, string name)
		{
			axis.Title.Text = name;
			// The refresh makes room for the title; CheckHideTitle hides it again while the chart
			// is narrower than HIDETITLEPIXEL.
			axis.Title.Visible=true;
			Refresh();
		}

		/// <summary>
		/// Fetch the axis name
		/// </summary>
		/// <param name="axis">The axis to fetch</param>
		/// <returns>The name of the axis</returns>
		public string GetYScaleName(CustomAxis axis)
		{
			return axis.Title.Text;
		}

		/// <summary>
		/// Sets the color of the axis
		/// </summary>
		/// <param name="axis">The axis to color</param>
		/// <param name="color">The color to set</param>
		public void SetAxisColor(CustomAxis axis, System.Drawing.Color color)
		{
			axis.AxisPen.Color = color;
			axis.Title.Pen.Color = color;
			axis.Title.Font.Color = color;
			axis.Labels.Font.Color = color;
			axis.Ticks.Color = color;
			axis.MinorTicks.Color = color;
		}

		/// <summary>
		/// Fetch the axis color
		/// </summary>
		/// <param name="axis">The axis to fetch</param>
		/// <param name="color">The color of the axis</param>
		public void GetAxisColor(CustomAxis axis, out System.Drawing.Color color)
		{
			color = axis.AxisPen.Color;
		}

		/// <summary>
		/// Calculates the width of an axis.
		/// </summary>
		/// <param name="axis">The axis to calculate</param>
		/// <returns>The width of the description and labels</returns>
		int GetAxisWidth(Axis axis)
		{
			// The title font size in points is added as pixels. Example: ticks 9, labels not yet
			// measured (25) and title size 8 give 6 + 9 + 25 + 8 + 5 = 53 px.
			int width = AXISWIDTH + axis.Ticks.Length;

			int titleSize = axis.Title.Font.Size;
			if (!axis.Title.Visible)
				titleSize = 0;

			int labelHeight = axis.Labels.Height;
			// Labels report height 0 until they are drawn, but a visible axis still needs room, so
			// a minimum height is assumed.
			if(labelHeight == 0 && axis.Labels.Visible)
				labelHeight = MINIMALLABELHEIGHT;

			return width + labelHeight + titleSize + AXISPLACEMENTMARGIN;
		}

		readonly Dictionary<CustomAxis,bool> m_AxisPosition;
		/// <summary>
		/// Places the axis itself, when overlapping is not disabled this routine must eventually be expanded
		/// </summary>
		/// <param name="otherSide">True when at the right side, false when at the left side</param>
		/// <param name="changed">True when the axis position has changed</param>
		/// <returns>The margin that has to change in order to fit the get axis structure</returns>
		int ReEvaluateAxisHorPlacement(bool otherSide, out bool changed)
		{
			int position=0;
			changed = false;

			// Every axis first goes back to its remembered side, undoing the alternation a stacked
			// layout left behind.
			foreach (CustomAxis axis in m_AxisPosition.Keys)
			{
				bool originalOtherSide = m_AxisPosition[axis];
				if ( axis.OtherSide != originalOtherSide )
					changed = true;

				axis.OtherSide = originalOtherSide;
			}


			// Axes on this side are placed outward one after another. Example: widths 53 and 60
			// give positions 0 and -53 and a return of -113.
			foreach (Axis axis in m_Chart.Axes.Custom)
			{
				if ((axis.OtherSide == otherSide) && axis.Visible)
				{
					if ((axis.StartPosition != 0) || (axis.EndPosition != 100) || (axis.RelativePosition != position))
						changed = true;

					axis.StartPosition = 0.0;
					axis.EndPosition   = 100.0;
					axis.RelativePosition= position;

					position -= GetAxisWidth(axis);
				}

			}
			return position;
		}

		/// <summary>
		/// Places the axis itself, here overlapping is disabled.
		/// </summary>
		/// <param name="marginOtherSide">True when at the right side, false when at the left side</param>
		/// <param name="changed">True when the axis position has changed</param>
		/// <returns>The margin that has to change in order to fit the get axis structure</returns>
		int ReEvaluateAxisVerPlacement(bool marginOtherSide, out bool changed)
		{
			// This is an integer percentage per axis: 3 visible axes get 33 each and leave the
			// last 1 percent unused. With no axis visible, the division is skipped.
			int height = 100;
			if (GetNumberOfVisibleCustomAxis() != 0)
				height = 100 / GetNumberOfVisibleCustomAxis();
			int currHeight =0;
			int axisWidth=0;
			bool otherSide = false;

			changed = false;

			foreach (Axis axis in m_Chart.Axes.Custom)
			{
				if ( axis.Visible ) 
				{
					if ((axis.StartPosition != currHeight) || (axis.EndPosition != (currHeight+height)) || (axis.RelativePosition != 0) || (axis.OtherSide != otherSide))
						changed = true;

					axis.StartPosition = currHeight;
					axis.EndPosition   = currHeight + height;
					axis.RelativePosition= 0;
					axis.OtherSide = otherSide;
					// Visible axes alternate sides, starting on the left.
					otherSide = !otherSide;

					currHeight += height;
					// All stacked axes sit at offset 0, so one axis width sets the margin; the
					// width of the last visible axis is used for both sides.
					axisWidth = -GetAxisWidth(axis);
				}
			}

			// Margin may not be transfered to another side
			if ((GetNumberOfVisibleCustomAxis() == 1 ) & marginOtherSide)
			{
				return 0;
			}

			return axisWidth;
		}

		private int GetNumberOfVisibleCustomAxis()
		{
			int count = 0;
			foreach (Axis a in m_Chart.Axes.Custom)
			{
				if(a.Visible)
				count++;
			}
			return count;
		}
		#endregion

		#region Re-Initialise functions
		/// <summary>
		/// Calculate the margins in percentages
		/// </summary>
		/// <param name="shift">The shift to calculate</param>
		/// <returns>The minimum margin</returns>
		double CalculateMargins(int shift)
		{
			// Converts a pixel shift to a percentage of chart width and adds 1 percent. Example:
			// -113 px on an 800 px chart gives 14.125 + 1 = 15.125.
			return 100.0 * Math.Abs((double) shift / (double) m_Chart.Width) + MINIMALMPANELMARGIN;
		}
		/// <summary>
		/// The margins of the chart are set, this procedure calls the correct procedures to adapt axis placement and return the results
		/// </summary>
		/// <param name="otherSide">True when at the right side, false when at the left side</param>
		/// <returns>True when the axis positions has changed</returns>
		bool FitChartMargins(bool otherSide)
		{
			double  margin;
			bool changed;

			if (m_Stacked)
				margin = CalculateMargins(ReEvaluateAxisVerPlacement(otherSide, out changed));
			else
				margin = CalculateMargins(ReEvaluateAxisHorPlacement(otherSide, out changed));

			if (otherSide)
			{
				if ( m_Chart.Panel.MarginRight != margin )
					changed = true;
				m_Chart.Panel.MarginRight = margin;
			}
			else
			{
				if ( m_Chart.Panel.MarginLeft != margin )
					changed = true;
				m_Chart.Panel.MarginLeft = margin;
			}

			return changed;
		}

		private bool CheckHideTitle(RefreshType kind)
		{
			bool changed = kind == RefreshType.Reinit;
			// Titles on all custom axes are hidden when the chart is narrower than 150 px and
			// shown again when it is wider.
			bool visible = !(((Control)m_Chart).Width < HIDETITLEPIXEL);

			foreach (Axis axis in m_Chart.Axes.Custom)
			{
				AxisTitle title = axis.Title;
				if ( title.Visible != visible)
				{
					title.Visible = visible;
					changed = true;
				}
			}

			return changed;
		}
		#endregion

		private bool CheckTextSize(RefreshType kind)
		{
			Screen currentScreen = Screen.PrimaryScreen;
			// Width is measured against the primary screen's working area, whichever screen shows
			// the chart.
			double relWidth = ((Control)m_Chart).Width / (double)(currentScreen.WorkingArea.Width);

			// Example: a 960 px chart on a 1920 px working area gives 0.5, so 8 + 1 = 9; a
			// full-width chart gives 10.
			int Newfontsize = MINIMALTEXTSIZE + (int)(relWidth * 2);

			// m_FontSize holds the clamped size, so a raw size above MAXIMALTEXTSIZE counts as a
			// change on every call.
			if (((kind) == RefreshType.Reinit) || (Newfontsize != m_FontSize))
			{
				SetTextSize(Newfontsize);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Sets the size of the labels
		/// </summary>
		/// <param name="size">The new size</param>
		private void SetTextSize(int size)
		{
			foreach (Axis axis in m_Chart.Axes.Custom)
			{
				// The clamp only runs inside the loop; with no custom axes the raw size is stored
				// and applied to the bottom axis.
				size = Math.Max(size, MINIMALTEXTSIZE);
				size = Math.Min(size, MAXIMALTEXTSIZE);
				axis.Labels.Font.Size = size;
				axis.Title.Font.Size = size;
			}
			m_FontSize = size;
			m_Chart.Axes.Bottom.Labels.Font.Size = size;
			m_Chart.Axes.Bottom.Title.Font.Size = size;
		}

		/// <summary>
		/// This method refresh the shown chart side after the changes have been made
		/// </summary>
		/// <param name="side">The side to refresh the chart</param>
		/// <param name="kind">FAST if not all components need a refresh</param>
		bool Refresh(RefreshSide side, RefreshType kind)
		{
			bool changed = kind == RefreshType.Reinit;

			// Order matters: GetAxisWidth reads font size and title visibility, so both are
			// settled before the margins are fitted.
			if (CheckTextSize(kind))
				changed = true;

			if (CheckHideTitle(kind))
				changed = true;

			if (FitChartMargins(side == RefreshSide.Other))
				changed = true;

			return changed;
		}
		/// <summary>
		/// Refreshes the chart configuration
		/// </summary>
		public void Refresh()
		{
			if ( m_SuppressVisualUpdates > 0)
			{
				m_VisualUpdatesWasSuppressed = true;
				return;
			}

			// A Reinit refresh always redraws; a fast refresh redraws only if a side reported a
			// change.
			var update = (! FastRefresh);


			if ( Refresh(RefreshSide.Other, m_RefreshType) )
				update = true;

			if ( Refresh(RefreshSide.Primary , m_RefreshType) )
				update = true;


			if ( update )
				m_Chart.PotentialDraw();
		}

		/// <summary>
		/// Suppress updtating the chart when a lot changes 
		/// are made
		/// </summary>
		public void BeginChanges()
		{
			m_Chart.SuppressPotentialDraw();
			SuppressVisualUpdates();
		}
		/// <summary>
		/// Allow updateing of the chart
		/// </summary>
		public void EndChanges()
		{
			// The deferred layout refresh runs before AllowPotentialDraw, so its draw request is
			// made while the chart-level suppression is still active.
			AllowVisualUpdates();
			m_Chart.AllowPotentialDraw();
		}
		#region IAxisLayOutManager Members
		private bool m_Stacked;
		/// <summary>
		/// Gets or sets the stacked property
		/// </summary>
		public bool Stacked
		{
			get { return m_Stacked; }
			set 
			{ 
				bool wasStacked = m_Stacked;
				m_Stacked = value;
				if ( m_Stacked && !wasStacked )
				{
					// Sides are saved before the vertical layout alternates them, so unstacking
					// restores the chosen placement; while already stacked they are alternated.
					SaveState();
				}
				
				Refresh();
			}
		}

		#endregion
	}


}
