using System.Drawing;

namespace libTeeChart
{
	public interface IMouseActionEventHandler 
	{
		// used to draw the selection-rectangle.
		void OnStartTimeSelection(Point screen);
		/// <summary>
		/// Called between the Start and End calls of its group, repeatedly as the mouse moves.
		/// </summary>
		void OnTimeSelection(Point screen);
		void OnEndTimeSelection(Point screen);
		
		// used to drag the chart window (left mouse button).
		void OnStartDragForm(Point screen);
		void OnDragForm(Point screen);
		void OnEndDragForm(Point screen);
		
		// used to pan the chart with velocity (right mouse button).
		void OnChartPanning(int width, int height);
		void OnEndChartPanning();
	}
}
