using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

namespace libTeeChart
{
	public class BinSearch
	{
		/// <summary>
		/// The list must be ordered so Compare goes negative, zero, positive along it. Null or
		/// empty input returns {0, 0}. Example: [1, 2, 2, 3] with ValueCompare(2) gives First 1,
		/// Count 2.
		/// </summary>
		public static IndexRange FindRange(ValueList list, ICompareSingle comparer)
		{
			var hits = new IndexRange {First = 0, Count = 0};
			if (list == null || comparer==null || list.Count == 0)
				return hits;

			// Binary search for left most hit
			int minIdx = -1;
			int maxIdx = list.Count;
			while (minIdx + 1 < maxIdx)
			{
				var mid = (minIdx + maxIdx) / 2;
				if  (comparer.Compare(list[mid]) < 0)
					minIdx = mid; // S[mid] is better
				else
					maxIdx = mid;
			}
			hits.First = minIdx + 1;

			// With no hits, First is left at the insertion point and Count is 0.
			if (hits.First >= list.Count || comparer.Compare(list[hits.First]) > 0)
			{
				// No hits
				hits.Count = 0; 
				return hits;
			}

			// Binary search for right most hit
			minIdx = hits.First;
			maxIdx = list.Count;
			while (minIdx + 1 < maxIdx)
			{
				var mid = (minIdx + maxIdx) / 2;
				if (comparer.Compare(list[mid]) > 0)
					maxIdx = mid; // S[mid] is worse
				else
					minIdx = mid;
			}
			hits.Count = maxIdx - hits.First;             
			return hits;
		}
	}


	/// <summary>
	/// Modified FastLine
	/// </summary>
	/// <seealso cref="Steema.TeeChart.Styles.FastLine" />
	public class FasterLine : FastLine
	{
		double yMin;
		double yMax;
		MethodInfo m_dynPrepareFastLine;

		bool _haveYMinMax;
		internal Chart chart;

		/// <summary>
		/// Sets up the same state as the chart constructor; the chart is the one the series is
		/// later added to.
		/// </summary>
		public FasterLine() : this(null)
		{}

		public FasterLine(Chart chart): base(chart)
		{
			this.chart = chart;
			// PrepareFastLine is non-public in FastLine and is found by name; Draw uses its return
			// value as the first index.
			m_dynPrepareFastLine = typeof(FastLine).GetMethod("PrepareFastLine", BindingFlags.Instance | BindingFlags.NonPublic);
			// Draw skips striding until a positive SamplingTime is set.
			m_SamplingTime = -1;
			// A step counts as a gap when it differs from SamplingTime by more than 10 percent of
			// it. Example: SamplingTime 1 accepts steps from 0.9 to 1.1.
			m_JitterTol = 0.1;
			m_GapIndex = new List<int>();
		}

		/// <summary>
		/// Draws indices start+1 through end-1, because start counts as already drawn; lastDraw
		/// receives the last index drawn.
		/// </summary>
		protected void DrawSegment(int start, int end, int stride, ref int lastDraw)
		{
			// Draw segment, if stride greater than 1, only the extreme
			// values will be drawn, and only if they differs from the nearest values
			// DrawAllPoints defines according to FastLineStyle (of FastLine) if only min/max values 
			// should be draw

			// IMPORTANT: Possible point gaps in raw-data are equal to points not being drawn for better performance 
			// as well as only min/max points get drawn during zoom.
			if (DrawAllPoints && stride>1)
			{
				for (var i = start+1; i < end;  i += stride)
				{
					int min, max;
					GetMinMaxIndex(i, stride, out min, out max);
					int first, second;
					// The min and max of a window are drawn in index order so that x keeps
					// ascending along the line.
					if (min <= max)
					{
						first = min; second = max;
					}
					else
					{
						first = max; second = min; 
					}

					DrawValue(first);
					lastDraw = first;
					if (first != second)
					{
						DrawValue(second);
						lastDraw = second;
					}
				}
			}
			else
				for (var i = start+1; i < end; i += stride)
				{
					DrawValue(i);
					lastDraw = i;
				}
		}

		protected void DrawSegment(int start, int end, int stride)
		{
			// Drop lastDraw
			var _ = start;
			DrawSegment(start, end, stride, ref _);
		}

		[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "Steema.TeeChart.Chart.Draw", Justification = "chart.Draw not dispose worthy")]
		public override void Draw()
		{
			// The returned index counts as drawn, since DrawSegment begins after start.
			var start = (int)m_dynPrepareFastLine.Invoke(this, new object[] { });

			// Get active chart width in px
			int chartBoundsWidth = Chart.ChartBounds.Width;
			int stride = 1;
            if (SamplingTime>0 && chartBoundsWidth > 0)
            {
				// Calculate no of pixels for line (useful during zoom when many points are displayed in a small area)
				stride = (int) Math.Floor((double)(int)Math.Floor((GetHorizAxis.Maximum - GetHorizAxis.Minimum) / m_SamplingTime) / chartBoundsWidth);
				if (stride <= 0)
					stride = 1;
			}
				

			// IMPORTANT: Don't draw to last visible pixel, i.e. lastDraw does not get stride if gap between points
			if (m_GapIndex.Count > 0)
			{
				// m_GapIndex holds, in ascending order, the index of the first point after each
				// gap.
				var prev = start;
				foreach (var gapIdx in m_GapIndex)
				{
					// Gaps before the first visible point are passed over, and those after the
					// last one end the loop, so only visible points are drawn, in order.
					if (gapIdx < start)
						continue;
					if (gapIdx > lastVisible)
						break;
					// Draw just left side of gapIdx and record what point was draw.
					// Heuristics: If left side is the last point, the right point may be a gap.
					DrawSegment(prev, gapIdx, stride, ref prev);

					// Right side of gap and left side of next segment?
					if(gapIdx+1 < lastVisible)
					{
						// Draw a gap by jumping over gapIdx and gapIdx+1
						DrawValue(gapIdx);
						// The points at the gap are drawn singly without striding, and the next
						// segment starts after gapIdx+1.
						DrawValue(gapIdx+1);
						prev = gapIdx+1;
					}
				}
				// lastVisible + 1 is passed because DrawSegment's end is exclusive.
				DrawSegment(prev, lastVisible + 1, stride);
			}
			else
			{
				DrawSegment(start, lastVisible + 1, stride);
			}
		}

		/// <summary>
		///     The x value difference between two adjacent data points, defined in seconds.
		///     Gaps in data will be shown.
		/// </summary>
		double m_SamplingTime;
		List<int> m_GapIndex;
		double m_JitterTol;
		public double SamplingTime
		{
			get
			{
				return m_SamplingTime;
			}
			set
			{
				m_SamplingTime = value;
				// The gaps depend on the sampling time, so they are found again.
				CheckRange(0, false);
			}
		}

		public virtual void InvalidateCache()
		{
			_haveYMinMax = false;
		}

		protected virtual void CheckRange(int startIndex, bool append)
		{
			if(XValues.Count <=0)
				return;

			// With append false, the given start index is ignored and the gap list is rebuilt from
			// index 0.
			if (false == append)
			{
				startIndex = 0;
				m_GapIndex.Clear();
			}

			var samplingTime = SamplingTime ;

			// Each point is compared with its successor, and the successor's index is recorded.
			for (int i = startIndex; i < XValues.Count - 1; ++i)
			{
				var expected =  samplingTime + XValues[i];
				var actual = XValues[i + 1];

				// Without a positive sampling time no step counts as a gap.
				if(samplingTime > 0 && m_JitterTol * samplingTime < Math.Abs(expected - actual))
					m_GapIndex.Add(i+1);
			}
		}

		private void GetMinMaxIndex(int j, int stride, out int min, out int max)
		{
			// We will optimize the Y value operations by only checking for max and min
			// Removes jitter - min/max in fetch
			min = max =  j; // Do start in pixel
			// Scans the window from j to j+stride-1, clamped to the series length; ties keep the
			// earliest index.
			var minV = YValues[j];
			var maxV = minV;

			for (int i = j + 1, end = Math.Min(j + stride, YValues.Count); i < end; ++i)
			{
				var val = YValues[i];
				if (val < minV)
				{
					minV = val;
					min = i;
				}
				else if (val > maxV)
				{
					maxV = val;
					max = i;
				}
			}
		}

		public override void Add(Array xValues, Array yValues, bool append)
		{
			// Starting one before the old end checks the step between the last old point and the
			// first new one.
			var from = XValues.Count;
			// Gap check: +/- Ok
			// XValues.Count > 0 means that from can be used in GetValue(<int>) 
			if (XValues.Count > 0)
				from--; 
			// Gaps are checked after the base call so that the new x values are already in
			// XValues.
			base.Add(xValues, yValues, append);
			CheckRange(from, append);
			InvalidateCache();
		}

		public override int Add(double x, double y)
		{
			var from = XValues.Count;
			// Gap check: +/- Ok 
			// XValues.Count > 0 means that from can be used in GetValue(<int>) 
			if (XValues.Count > 0)
				from--;
			var retVal = base.Add(x, y);
			CheckRange(from, true);
			InvalidateCache();
			return retVal;
		}

		protected override void AddValues(Array source)
		{
			var from = XValues.Count;
			// Gap check: +/- Ok 
			// XValues.Count > 0 means that from can be used in GetValue(<int>) 
			if (XValues.Count > 0)
				from--; 
			base.AddValues(source);
			CheckRange(from, true);
			InvalidateCache();
		}

		public override void Clear()
		{
			base.Clear();
			m_GapIndex.Clear();
			InvalidateCache();
		}

		private void SimpleDelete(int index)
		{
			base.Delete(index);
			InvalidateCache();
		}
		public override void Delete(int index)
		{
			// Get the current value
			double currVal;
			if (index < 0)
			{
				currVal = 0.0; // Could be anything
			}
			else
			{
				// The value is read before SimpleDelete removes it.
				if (index < vyValues.Count)
				{
					currVal = vyValues[index];
				}
				else if (vyValues.Count > 0)
				{
					currVal = vyValues[vyValues.Count - 1];
				}
				else
				{
					currVal = 0.0; // Could be anything;
				}
			}

			// The following conditions , illustrated by (count, index-before-removal) require a cache invalidation
			// (0,0) as min max is invalid so no count = 0 
			// (1,0) as min max is equal to 
			// (4,0) the removed value is at the min extremum
			// () the removed value is at the max extremum

			SimpleDelete(index);

			if (Count == 0)
			{
				_haveYMinMax = false;
				// No need to update gap data
				m_GapIndex.Clear();
			}
			else
			{
				// Delete the first or last point?
				if (_haveYMinMax)
				{
					if ((currVal <= yMin) || (currVal >= yMax))
					{
						if (yMin < yMax)
							_haveYMinMax = false;
					}
				}

				if (index == 0)
				{
					if(m_GapIndex.Count>0 && m_GapIndex[0] == 1)
						m_GapIndex.RemoveAt(0);

					for (int i = 0; i != m_GapIndex.Count; ++i)
						m_GapIndex[i] -= 1; // Shift indices arrounde zero 
				}
				else
					CheckRange(index - 1, false);
			}
		}
		public override void Delete(int index, int count)
		{
			base.Delete(index, count);
			CheckRange(0, false);
			InvalidateCache();
		}
		public override void Delete(int index, int count, bool removeGap)
		{
			base.Delete(index, count, removeGap);
			// With append false, CheckRange rescans from 0, so index only matters to the base
			// call.
			CheckRange(index, false);
			InvalidateCache();
		}

		/// <summary>
		/// Min and max are cached together and cleared by every Add, Delete and Clear override;
		/// values changed any other way need InvalidateCache.
		/// </summary>
		public override double MaxYValue()
		{
			if(false == _haveYMinMax)
			{
				// TreatNulls in the form Ignore can fallback to base implementation 
				if(TreatNulls == TreatNullsStyle.Ignore)
				{
					yMax = base.MaxYValue();
					yMin = base.MinYValue();
					_haveYMinMax = true;
				}
				else
				{
					this.CalcMinMaxValueEx();
				}
			}
			return yMax;
		}

		public override double MinYValue()
		{
			if (false == _haveYMinMax)
			{
				// TreatNulls in the form Ignore can fallback to base implementation 
				if(TreatNulls == TreatNullsStyle.Ignore)
				{
					yMax = base.MaxYValue();
					yMin = base.MinYValue();
					_haveYMinMax = true;
				}
				else
				{
					this.CalcMinMaxValueEx();
				}
			}
			return yMin;
		}

		/// <summary>
		/// Calculates the min/max range of the y-values.
		/// </summary>
		void CalcMinMaxValueEx()
		{
			// Skip nulls and [-+]Infinity values when calculating min/max range
			int i = 0;
			var count = Count;
			double val = 0.0;
			// With no finite non-null value, the range stays 0 to 0.
			yMin = 0.0;
			yMax = 0.0;


			// The first loop seeds min and max from the first finite non-null value, and the
			// second loop continues from that index.
			for (; i < count; ++i)
				if (false == IsNull(i))
				{
					val = mandatory[i];
					if (false == double.IsInfinity(val))
					{
						yMin = yMax = val;
						// Found valid value, now check for min/max
						break;
					}
				}

			for (; i < count; ++i)
			{
				if (false == IsNull(i))
				{
					val = mandatory[i];
					if (val < yMin && false == double.IsNegativeInfinity(val))
						yMin = val;

					if (val > yMax && false == double.IsPositiveInfinity(val))
						yMax = val;
				}
			}

			_haveYMinMax = true;
		}

		/// <summary>
		/// Compares values against a reference value, for use with BinSearch.
		/// </summary>
		public class ValueCompare : ICompareSingle
		{
			readonly double m_value;

			public ValueCompare(double value)
			{
				m_value = value;
			}

			#region ICompareSingle
			public int Compare(double val)
			{
				// Negated so that values below the reference compare negative, matching
				// BinSearch's ordering.
				return -1*m_value.CompareTo(val);
			}
			#endregion
		}
	}
}
