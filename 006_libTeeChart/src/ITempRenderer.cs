/*
 * Overlays that erase and redraw themselves at a point using a DoubleBufferer.
 */
using System.Drawing;

using DALRIREX.Chart;

namespace libTeeChart
{
	public interface ITempRenderer
	{
		void Erase(Point newPosition, DoubleBufferer bufferer);
		void Render(Point newPosition, DoubleBufferer bufferer);
	}
}
