using System.Drawing;

using DALRIREX.Chart;

namespace libTeeChart
{
	/// <summary>
	/// Interface for zoomhandlers used by the chart.
	/// </summary>
	public interface IZoomHandler
	{
		
		ZoomDirection ZoomDirection
		{
			get;
		}
		
		/// <summary>
		/// Limits the zoom rectangle may reach for a drag starting at initialPoint.
		/// </summary>
		Rectangle GetZoomScreenLimits(Point initialPoint);
		void  ZoomToRectangle(Rectangle rect);
	}
}
