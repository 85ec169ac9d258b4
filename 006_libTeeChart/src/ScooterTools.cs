using System;
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace libTeeChart
{
	/// <summary>
	/// Compare a single value (usualy an axis value or x-coordinate)
	/// </summary>
	public class ValueCompare : ICompareSingle
	{
		readonly double m_value;
		
		public ValueCompare(double value)
		{
			this.m_value = value;
		}		

		/// <summary>
		/// Positive when val is above the stored value, negative when below, zero when equal.
		/// </summary>
		public int Compare(double val)
		{
			return -1 * m_value.CompareTo(val);
		}
	}

	/// <summary>
	/// The range is inclusive: Start 3 and End 5 give a Count of 3.
	/// </summary>
	public class AddDataInfoNan
	{
		readonly int m_start;
		readonly int m_end;
		// last index is included in the insertion.
		public AddDataInfoNan(int startIndex, int endIndex)
		{
			m_start = startIndex;
			m_end = endIndex;
		}
		public int Start
		{
			get { return m_start; }
		}
		public int End
		{
			get { return m_end; }
		}
		public int Count
		{
			get { return m_end - m_start + 1; }
		}
	}
	
	public static class ScooterTools
	{
		/// <summary>
		/// Draws a text with date-time value. 
		/// </summary>
		/// <returns>Rectangle that is drawn by this method</returns>
		public static Rectangle? DrawLabel(double xValue, int xScreenPos, TimeChart chart, Graphics3D g, ChartFont font, Color color)
		{
			if (font == null)
				font = g.Font;
			// Axis values are OLE automation dates, converted through the chart's ChartTimeZone
			// before formatting.
			DateTime dt = chart.ChartTimeZone.ToLocalTime(DateTime.FromOADate(xValue));
			
			string label = dt.ToString("yyyy/MM/dd HH:mm:ss");
			SizeF size = g.MeasureString(font, label);
			int height = (int) size.Height;
			Rectangle area = chart.GetDrawArea();

			// The label sits on the bottom edge of the draw area.
			int top = area.Bottom - height;
			
			int left = xScreenPos;
			
			// Near the right edge the label flips to the left of the cursor. With x 500, width 120
			// and right 580, left becomes 378 and the text starts at 380.
			if (left + size.Width  > area.Right)
			{
				left = left - (int) size.Width - 2;
			}
			
			// bail out if outside
			if (left <= area.Left || left >= area.Right)
				return null;
			
			
			// This changes g.Font as a side effect.
			g.Font = font;
			
			int textLeft = left + 2;
			g.TextOut(textLeft, top, label);
			
			// Callers restore this rectangle to erase the label.
			return new Rectangle(textLeft, top, (int)size.Width, (int)size.Height);
		}
		
	}
}
