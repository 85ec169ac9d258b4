/*
 * Event arguments that carry a mouse event together with the ID of the chart element involved,
 * plus a cancellable argument for clicks on a curve's color picker.
 */
using System;
using System.Windows.Forms; //for mouse-events within EventArgs

namespace DALRIREX.Chart
{
	public class AxisMouseEventArgs : MouseEventArgs
	{
		// fields
		private int m_AxisId;

		//constructors        
		public AxisMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta, int newaxisId)
			: base(button, clicks, x, y, delta)
		{
			this.m_AxisId = newaxisId;
		}
		/// <summary>
		/// Copies button, clicks, position and wheel delta from an existing mouse event, so a raw
		/// control event can be passed on with the axis ID attached.
		/// </summary>
		public AxisMouseEventArgs(MouseEventArgs baseEa, int newaxisId)
			: this(baseEa.Button, baseEa.Clicks, baseEa.X, baseEa.Y, baseEa.Delta, newaxisId)
		{ }

		public int AxisId
		{
			get { return m_AxisId; }
		}
	}

	public class LegendEventArgs : MouseEventArgs
	{
		// fields
		private int m_CurveID;

		//constructors        
		public LegendEventArgs(MouseButtons button, int clicks, int x, int y, int delta, int CurveID)
			: base(button, clicks, x, y, delta)
		{
			this.m_CurveID = CurveID;
		}
		public LegendEventArgs(MouseEventArgs baseEa, int CurveID)
			: this(baseEa.Button, baseEa.Clicks, baseEa.X, baseEa.Y, baseEa.Delta, CurveID)
		{
			m_CurveID = CurveID;
		}

		public int CurveID
		{
			get { return m_CurveID; }
		}
	}

	/// <summary>
	/// Derives from CancelEventArgs, so a handler can set Cancel to true; the curve ID is fixed at
	/// construction.
	/// </summary>
	public class CurveColorPickerClickedEventArgs : System.ComponentModel.CancelEventArgs
    {
		private readonly int m_CurveId;

		public CurveColorPickerClickedEventArgs( int curveId )
        {
			this.m_CurveId = curveId;
        }

		public int CurveId
        {
			get { return m_CurveId; }
        }
    }

}
