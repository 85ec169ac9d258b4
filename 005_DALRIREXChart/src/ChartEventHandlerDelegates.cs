/*
 * Delegate types for the chart's public events, each pairing the sender with one argument class,
 * so subscribers receive typed data such as axis, curve, slice or line IDs.
 */
namespace DALRIREX.Chart
{
	public delegate void AxisEventHandler(object sender, AxisMouseEventArgs e);
	public delegate void AxisScaleEventHandler(object sender, AxisScaleEventArgs e);
	public delegate void ConstLineEventHandler(object sender, ConstLineEventArgs e);
	public delegate void SliceEventHandler(object sender, SliceEventArgs e);
	public delegate void TimeSelectionEventHandler(object sender, TimeSelectionEventArgs e);
	public delegate void PropertyEventHandler(object sender, PropertyEventArgs e);
	public delegate void CurveVisibilityChangedEventHandler(object sender, CurveVisibilityChangedEventArgs e);
	public delegate void CurveColorChangedEventHandler(object sender, CurveColorChangedEventArgs e);

	/// <summary>
	/// Takes the framework's CancelEventArgs, whose Cancel flag a handler can set to true to veto
	/// the pending action.
	/// </summary>
	public delegate void CancellableEventHandler(object sender, System.ComponentModel.CancelEventArgs e);
	public delegate void LegendEventHandler ( object sender, LegendEventArgs e );
	public delegate void CurveColorPickerClickedEventHandler ( object sender, CurveColorPickerClickedEventArgs e );
}
