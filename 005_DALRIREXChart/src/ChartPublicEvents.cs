/*
 * Immutable argument classes for the chart's non-mouse events: each stores its constructor values
 * in private fields and exposes them through read-only properties. They report an axis scale
 * range, slice and constant-line positions, a selected time span, which property changed, and a
 * curve's new visibility or color. None of the constructors check their input, so a begin value
 * above its end value is passed through as given.
 */
using System;
using System.Drawing;

namespace DALRIREX.Chart
{
	public class AxisScaleEventArgs : EventArgs
	{
		// fields
		private int m_AxisId;
		private double m_BeginValue;
		private double m_EndValue;

		// constructors
		public AxisScaleEventArgs(int axisId, double BeginValue, double EndValue)
		{
			this.m_AxisId = axisId;
			this.m_BeginValue = BeginValue;
			this.m_EndValue = EndValue;
		}
		// properties
		public int AxisId
		{
			get { return m_AxisId; }
		}
		public double BeginValue
		{
			get { return m_BeginValue; }
		}
		public double EndValue
		{
			get { return m_EndValue; }
		}
	}

	/// <summary>
	/// The constructor takes the slice ID first, then begin and end time, which differs from the
	/// order of the properties below.
	/// </summary>
	public class SliceEventArgs : EventArgs
	{
		// fields
		private double m_BeginTime;
		private double m_EndTime;
		private int m_SliceID;

		// constructors
		public SliceEventArgs(int sliceID, double beginTime, double endTime)
		{
			this.m_BeginTime = beginTime;
			this.m_EndTime = endTime;
			this.m_SliceID = sliceID;
		}
		// properties
		public double BeginTime
		{
			get { return this.m_BeginTime; }
		}
		public double EndTime
		{
			get { return this.m_EndTime; }
		}
		public int SliceID
		{
			get { return this.m_SliceID; }
		}
	}
	/// <summary>
	/// The constructor takes the line ID before the time, the reverse of the field order.
	/// </summary>
	public class ConstLineEventArgs : EventArgs
	{
		// fields
		private double m_Time;
		private int m_ConstLineID;

		// constructors
		public ConstLineEventArgs(int constLineID, double time)
		{
			this.m_ConstLineID = constLineID;
			this.m_Time = time;
		}
		// properties
		public double Time
		{
			get { return m_Time; }
		}
		public int ConstLineID
		{
			get { return m_ConstLineID; }
		}
	}

	/// <summary>
	/// The properties beginTime and endTime are lower-case, unlike the other argument classes, and
	/// callers must use them as spelled.
	/// </summary>
	public class TimeSelectionEventArgs : EventArgs
	{
		// fields
		private double m_beginTime;
		private double m_endTime;

		// constructors
		public TimeSelectionEventArgs(double beginTime, double endTime)
		{
			this.m_beginTime = beginTime;
			this.m_endTime = endTime;
		}
		// properties
		public double beginTime
		{
			get { return m_beginTime; }
		}
		public double endTime
		{
			get { return m_endTime; }
		}
	}

	/// <summary>
	/// Identifies the changed setting by a Property enum value, such as FollowMode, Stacked or
	/// ZoomDirection.
	/// </summary>
	public class PropertyEventArgs : EventArgs
	{
		private Property m_Property;

		public PropertyEventArgs(Property property)
		{
			m_Property = property;
		}

		public Property Property
		{
			get { return m_Property; }
		}
	}

	public class CurveVisibilityChangedEventArgs : EventArgs
	{
	
		private readonly bool m_IsVisible;
		private readonly int m_CurveID;

		public CurveVisibilityChangedEventArgs(int CurveID, bool IsVisible) 
		{
			m_CurveID = CurveID;
			m_IsVisible = IsVisible;
		
		}

		public int CurveId
        {
			get { return m_CurveID; }
        }

		public bool IsVisible
        {
			get { return m_IsVisible; }
        }
	}

	public class CurveColorChangedEventArgs : EventArgs
    {
		private readonly Color m_Color;
		private readonly int m_CurveID;

		public CurveColorChangedEventArgs(int CurveID, Color color)
        {
			m_CurveID = CurveID;
			m_Color = color;
        }

		public int CurveId
        {
			get { return m_CurveID; }
        }

		public Color Color
        {
			get { return m_Color; }
        }
    }
}
