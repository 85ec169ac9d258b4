/*
 * Contract for a Windows Forms chart control that plots curves against one X axis and any number
 * of Y axes. Callers create axes, curves, slices, curve slices and vertical constant lines and get
 * back an int ID, which the later setters, getters and removers take. The Slices, CurveSlices,
 * Axes, Curves and ConstLines collections expose these IDs. CreateCurve takes an axis ID, so the
 * target axis is created first, and points are then appended through DateTimeAdd or
 * DataAddGeneric.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;

namespace DALRIREX.Chart
{
	public interface IChartControl
	{
		// properties
		bool EnableColorPicker { get; set; }
		bool EnableVisibilityCheckbox { get; set; }
		bool EnableTimeSelection { get; set; }
		bool FollowMode { get; set; }
		bool HideEmptyAxis { get; set; }
		bool HideCurveSliceWithCurve { get; set; }
		bool IgnoreBadSlicesOnFitYScale { get; set; }
		string Title { get; set; }
		bool AutoRange { get; set; }
		System.TimeZone ChartTimeZone { get; set; }
		int NumberOfDataPoints { get; set; }
		bool LegendVisible { get; set; }
		DateTime RelativeTime { get; set; }
		bool RelativeTimeLabels { get; set; }
		Color BackGroundColor { get; set; }
		Color CanvasColor { get; set; }
		ContextMenuStrip ContextMenu { get; set; }
		/// <summary>
		/// Despite its method-like name this is a read-only property, read without parentheses,
		/// that returns an int axis ID.
		/// </summary>
		int GetXaxisID { get; }
		bool Stairs { get; set; }
		bool DrawAllPoints { get; set; }
		void FitXYScale();
		void UnZoomLevel();

		// collections
		ICollection<int> Slices { get; }
		ICollection<int> CurveSlices { get; }
		ICollection<int> Axes { get; }
		ICollection<int> Curves { get; }
		ICollection<int> ConstLines { get; }

		int GetAxisOrientation(int axisId);
		void SetXScaleRange(double minValue, double maxValue);
		void SetXScaleRange(double minValue, double maxValue, bool suppressNotification);
		void FollowXScaleRange(double minValue, double maxValue);
		void SetFollowMode(bool value, bool triggerEvent);
		/// <summary>
		/// The two overloads differ only in out-parameter type, so the compiler chooses by the
		/// declared type of the variables passed, double or DateTime.
		/// </summary>
		void GetXScaleRange(out double minValue, out double maxValue);
		void GetXScaleRange(out DateTime minValue, out DateTime maxValue);
		void GetXScaleDataRange(out double minValue, out double maxValue);
		void FitXScale();
		int CreateYaxis(string name, DockPosition Dockposition);
		void RemoveYaxis(int axisID);
		void RemoveAllYaxis();
		void SetYScaleRange(int axisID, double minValue, double maxValue);
		void GetYScaleRange(int axisID, out double minValue, out double maxValue);
		void GetYScaleDataRange(int axisID, out double minValue, out double maxValue);
		void SetYScaleName(int axisID, string name);
		string GetYScaleName(int axisID);
		void SetAxisColor(int axisID, Color color);
		void GetAxisColor(int axisID, out Color color);
		ICollection<int> GetAllCurves(int axisID);
		void FitYScaleToXViewRange(int axisID);
		void SetAxisVisible(int axisID, bool visible);
		bool GetAxisVisible(int axisID);
		void SetDockPosition(int axisID, DockPosition Dockposition);
		DockPosition GetDockPosition(int axisID);
		void SetGridLines(int axisID, bool value);
		bool GetGridLines(int axisID);

		bool Stacked { get; set; }

		void BeginChanges();
		void EndChanges();
		bool GetAutoFormat(int axisID);
		void SetAutoFormat(int axisID, bool value);
		void SetFormat(int axisID, Format format);
		void SetDecimal(int axisID, int decimalPlaces);
		Format GetFormat(int axisID);
		int GetDecimal(int axisID);
		void FitYScale();
		void FitAllYScaleToXViewRange();
		void EnableChartPanWithMouse(bool enable);
		/// <summary>
		/// For CreateCurve(axis, name, color), or with a string as the fourth argument, this form
		/// is chosen; a numeric fourth argument, including an int such as 5 converted to 5.0, picks
		/// the eqStride form, and a TimeSpan picks the samplingTime form.
		/// </summary>
		int CreateCurve(int axisID, string name, Color color, string toolTipText = "");
		int CreateCurve(int axisID, string name, Color color, double eqStride, string toolTipText = "");
		int CreateCurve(int axisID, string name, Color color, TimeSpan samplingTime, string toolTipText = "");
		void RemoveCurve(int curveID);
		void SetCurveColor(int curveID, Color color);
		void GetCurveColor(int curveID, out Color color);
		void SetCurveStyle(int curveID, int lineThickness, DashStyle lineStyle);
		void GetCurveStyle(int curveID, out int lineThickness, out DashStyle lineStyle);
		/// <summary>
		/// A three-argument call SetCurveName(id, name, tip) binds to this overload, because C#
		/// prefers a candidate that needs no omitted optional parameters. The next overload is
		/// reached only when legendName is passed or toolTipText is left out.
		/// </summary>
		void SetCurveName(int curveID, string name, string toolTipText);
		void SetCurveName(int curveID, string name, string toolTipText = "", string legendName = "");
		void UpdateNameInLegend(int curveID, string newName, string toolTipText = "");
		void SetCurveVisible(int curveID, bool visible);
		bool GetStairs(int curveID);
		void SetStairs(int curveID, bool stairs);
		bool GetCurveVisible(int curveID);
		int GetAxis(int curveID);
		void SetAxis(int curveID, int axisID);
		string GetCurveName(int curveID);
		void ClearDatePoints(int curveID);
		void ClearDataPoints();
		void SetCurvePointerSize(int curveID, int pointerSize);
		void GetCurvePointerSize(int curveID, out int pointerSize);
		void SetCurvePointerVisible(int curveID, bool pointerVisible);
		void GetCurvePointerVisible(int curveID, out bool pointerVisible);
		/// <summary>
		/// Returns the new line's ID, which RemoveVerticalConstLine, MoveVerticalConstLine and
		/// ShowVerticalConstLine take.
		/// </summary>
		int AddVerticalConstLine(double time, int width, Color color, string label, bool dragLineEnabled, bool drawBehind);
		void RemoveVerticalConstLine(int constLineID);
		void MoveVerticalConstLine(int constLineID, double time);
		void ShowVerticalConstLine(int constLineID, bool visible);
		/// <summary>
		/// Whole-chart slices and per-curve slices use separate methods: AddSlice IDs go with
		/// RemoveSlice, GetSliceInfo and SetSliceInfo, while AddCurveSlice also takes a curve ID
		/// and its IDs go with the CurveSlice methods.
		/// </summary>
		int AddSlice(SliceProperties sliceProperties, bool enableResize);
		void RemoveSlice(int sliceID);
		void GetSliceInfo(int sliceID, out SliceProperties sliceProperties);
		void SetSliceInfo(int sliceID, SliceProperties sliceProperties);
		int AddCurveSlice(SliceProperties sliceProperties, int curveID);
		void RemoveCurveSlice(int sliceID);
		void SetCurveSliceVisible(int sliceID, bool visible);
		void GetCurveSliceInfo(int sliceID, out SliceProperties sliceProperties);
		void SetCurveSliceInfo(int sliceID, SliceProperties sliceProperties);
		ZoomDirection ZoomDirection { get; set; }



		#region Scooter


		bool ScooterVisible { get; }
		void HideScooter();
		bool EnableScooter { get; set; }
		bool ImplicitScooter { get; set; }
		bool AxisLabelsEnabled { get; set; }

		bool TitleEnabled { get; set; }
		bool TimeLabelsEnabled { get; set; }

		#endregion

		#region adding Date

		/// <summary>
		/// Overloads for double, Single, Int32 and long values let a caller pass typed collections
		/// without converting them first.
		/// </summary>
		void DateTimeAdd(int curveID, ICollection<DateTime> dateTimes, ICollection<double> values, bool startNewLine);
		void DateTimeAdd(int curveID, ICollection<DateTime> dateTimes, ICollection<Single> values, bool startNewLine);
		void DateTimeAdd(int curveID, ICollection<DateTime> dateTimes, ICollection<Int32> values, bool startNewLine);
		void DateTimeAdd(int curveID, ICollection<DateTime> dateTimes, ICollection<long> values, bool startNewLine);
		/// <summary>
		/// Generic form for any pair of IConvertible types, such as int X values with float Y
		/// values; the constraint lets the implementation convert them through the IConvertible
		/// methods.
		/// </summary>
		void DataAddGeneric<T, U>(int curveID, ICollection<T> xValues, ICollection<U> yValues, bool startNewLine) where T : IConvertible where U : IConvertible;
		void DateTimeAdd(int curveID, DateTime dateTime, double value, bool startNewLine);
		#endregion

		#region Printing


		void Print();
		void CopyToClipBoard();
		void SaveToFile();

		#endregion

		#region Events

		event EventHandler EnableTimeSelectionChanged;
		event AxisEventHandler AxisDoubleClicked;
		event MouseEventHandler ChartDoubleClicked;
		event AxisScaleEventHandler AxisScaleChanged;
		event PropertyEventHandler PropertyChanged;
		event CurveVisibilityChangedEventHandler CurveVisibilityChanged;
		event CurveColorChangedEventHandler CurveColorChanged;
		event TimeSelectionEventHandler TimeSelection;
		event SliceEventHandler SliceChanged;
		event ConstLineEventHandler ConstLineChanged;
		/// <summary>
		/// If the implementing class derives from Control, these declarations match Control's own
		/// DragEnter and DragDrop events, which use the same handler type.
		/// </summary>
		event DragEventHandler DragEnter;
		event DragEventHandler DragDrop;
		/// <summary>
		/// Takes CancelEventArgs, so a handler can set Cancel to true; MinMaximized and Closed
		/// below are plain EventHandler events without that flag.
		/// </summary>
		event CancellableEventHandler MinMaximizing;
		event CancellableEventHandler Closing;
		event EventHandler MinMaximized;
		event EventHandler Closed;
		event LegendEventHandler LegendClicked;
		event CurveColorPickerClickedEventHandler CurveColorPickerClicked;
		#endregion
	}
}
