/*
 * Enumerations shared across the chart API for axis docking, number format, zoom, axis orientation
 * and changed-property notices.
 */
namespace DALRIREX.Chart
{
	// public enums
	public enum DockPosition { left, right };
	public enum Format { Normal, Science };
	public enum ZoomType { In, Out };
	public enum ZoomDirection { X, Y, Both };
	public enum AxisOrientation { Vertical, Horizontal, None };
	public enum Property { Other, FollowMode, Stacked, ZoomDirection };
}
