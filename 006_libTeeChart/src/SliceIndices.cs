/*
 * A pair of public Start and End fields with a shared comparer that sorts by Start and breaks ties
 * by End.
 */
using System.Collections;
using System.Drawing.Printing;
using System.Collections.Generic;

using Printing = System.Drawing.Printing;

using Steema.TeeChart;
using Steema.TeeChart.Functions;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Export;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Tools;

using DALRIREX.Chart;

namespace libTeeChart
{
	[System.Diagnostics.DebuggerDisplay("Start={Start}, End={End}")]
	internal class SliceIndices
	{
		public int Start;
		public int End;

		public static readonly IComparer<SliceIndices> Comparer = new _Comp();
		
		class _Comp : IComparer<SliceIndices>
		{
			public int Compare(SliceIndices x, SliceIndices y)
			{
				// A null entry sorts before any non-null one, and two nulls are equal. Example:
				// (2,5) against (2,9) gives 0, then 5-9 = -4, so (2,5) comes first.
				if (x == null)
				{
					if (y == null)
						return 0;
					else
						return -1;
				}
				else
				{
					if (y == null)
						return 1;
					int ret = x.Start - y.Start;
					if (ret == 0)
						ret = x.End - y.End;
					return ret;
				}
			}
		}
	}
}
