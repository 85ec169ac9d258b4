using System.Drawing;
using System.Windows.Forms;

namespace libTeeChart
{
	/// <summary>
	/// Legend panel that keeps its size and layout when the parent form is auto-scaled.
	/// </summary>
	public class FlowLayoutPanelUnscalable : FlowLayoutPanel
	{
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
		}
	}
}
