/*
 * Event arguments and handler delegate for an axis position change; the arguments carry no data.
 */
using System;

namespace libTeeChart
{
	public delegate void AxisPosChangedEventHandler(object sender, AxisPosChangedEventArgs e);
	
	public class AxisPosChangedEventArgs : EventArgs
	{
		public AxisPosChangedEventArgs()
		{
		}

	}
}
