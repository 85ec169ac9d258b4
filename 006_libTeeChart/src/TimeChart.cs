/*
 * Wraps a TeeChart control in a Windows Forms user control that plots time trends or XY data
 * against several y axes, with a panel legend below the chart. Callers work with integer IDs: y
 * axes, curves, chart-wide slices, curve slices and constant lines each live in ID-keyed maps, and
 * each public method turns an ID into the chart object before acting on it. Data added through
 * DataAddGeneric and DateTimeAdd fixes the chart type from the first x value, turns NaN and
 * infinite runs into gaps, trims each curve to NumberOfDataPoints, and then refreshes follow mode,
 * auto range and axis layout. Mouse input runs through tChart1_PreMouseDown, MouseMove and
 * MouseUp. These pick one gesture (scooter, time slicer, zoom rectangle or pan) and draw its
 * overlay through TempRenderingCoordinator. Each redraw ends in tChart1_AfterDraw, which paints
 * curve slices, time captions, constant-line labels and scooter labels in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using DALRIREX.Chart;
using libTeeChart.DrawingTools;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Export;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using IAxisOrientation=DALRIREX.Chart.AxisOrientation;

namespace libTeeChart
{

    /// <summary>
	/// Summary description for TimeChart.
	/// </summary>
    public class TimeChart : UserControl, IChartControl, IMouseActionEventHandler
    {

        #region PublicClasses

        /// <summary>
        /// Kind of data the chart holds. It is None until the first data arrives, is then set by
        /// DataAddGeneric from the type of the first x value, and goes back to None when the last
        /// curve is removed or all data is cleared.
        /// </summary>
        public enum ChartType
        {
            None,
            Trend,
            XYPlot
        }

        /// <summary>
        /// Keeps temporary overlay renderers, such as the implicit scooter and the running mouse
        /// action, sorted by Z and then by registration order. On each chart mouse move all of them
        /// are erased and then redrawn from the bottom layer up.
        /// </summary>
        public class TempRenderingCoordinator
        {
            /// <summary>
            /// Sort key wrapper. Z decides the layer, and Age is a counter handed out once per
            /// registration; it breaks ties so that renderers on the same layer keep the order in
            /// which they were added.
            /// </summary>
            class RendererZandAge : IComparable<RendererZandAge>, IComparable
            {
                public ITempRenderer Renderer;
                public int Z;
                public int Age;

                #region IComparable Members
                /// <summary>
                /// Orders by Z first and Age second, and a null other sorts below this one.
                /// Example: (Z 0, Age 5) comes before (Z 100, Age 1), and (Z 100, Age 1) comes
                /// before (Z 100, Age 2).
                /// </summary>
                public int CompareTo(RendererZandAge other)
                {
                    if (this == other)
                    {
                        return 0;
                    }
                    if (other == null)
                    {
                        return 1;
                    }

                    var zCompareResult = Z.CompareTo(other.Z);
                    if(zCompareResult != 0)
                    {
                        return zCompareResult;
                    }
                    return Age.CompareTo(other.Age);
                }

                /// <summary>
                /// Non-generic IComparable form. Null sorts below this instance, any other type
                /// throws, and a RendererZandAge is passed to the typed overload.
                /// </summary>
                public int CompareTo(object obj)
                {
                    if(obj == null)
                    {
                        return 1;
                    }
                    if(this == obj)
                    {
                        return 0;
                    }
                    if(obj is RendererZandAge == false)
                    {
                        throw new ArgumentException("Object must be of type RendererZandAge");
                    }
                    return CompareTo((RendererZandAge)obj);
                }
                #endregion
            }

            /// <summary>
            /// Kept sorted ascending by Z and then Age; Add is the only place that inserts entries.
            /// </summary>
            readonly List<RendererZandAge> m_Renderers;
            /// <summary>
            /// Next Age to hand out. It only grows, so each wrapper gets a distinct Age that is
            /// larger than every earlier one.
            /// </summary>
            int m_LastAge;
            public TempRenderingCoordinator()
            {
                m_Renderers = new List<RendererZandAge>();
                m_LastAge = 0;
            }

            /// <summary>
            /// Inserts the new renderer at its sorted position. The new wrapper has a larger Age
            /// than any existing entry, so it lands after every renderer with the same Z. Example:
            /// with Z values [0, 100, 100], a new Z 100 renderer is inserted at index 3.
            /// </summary>
            public void Add(ITempRenderer toRegister, int Z)
            {
                RendererZandAge wrapped = WrapRenderer(toRegister, Z);
                //use Binary search for performance. Should not be done very often, but should 
                //also not slow things down.
                int index = m_Renderers.BinarySearch(wrapped);
                // Ages are unique, so the search never finds an equal entry; the negative result
                // is the bitwise complement of the insertion index, and ~ turns it back.
                if(index < 0)
                {
                    index = ~index;
                }
                m_Renderers.Insert(index, wrapped);
            }

            /// <summary>
            /// Removes the first entry that wraps this exact renderer instance, compared by
            /// reference, and reports whether one was found. A renderer added twice needs two
            /// calls.
            /// </summary>
            public bool Remove(ITempRenderer toUnregister)
            {
                for(int i = 0; i < m_Renderers.Count; i++)
                {
                    if(toUnregister == m_Renderers[i].Renderer)
                    {
                        m_Renderers.RemoveAt(i);
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// All erases run before any render, so no renderer draws and is then wiped by another
            /// renderer's erase in the same pass. Both passes go from the lowest Z to the highest.
            /// </summary>
            public void RerenderAll(Point newPos, DoubleBufferer bufferer)
            {
                List<RendererZandAge> renderers = new List<RendererZandAge>(m_Renderers); //make a copy, so that moving renderers of other levels dos not make trouble.
                foreach(RendererZandAge rZA in renderers)
                {
                    rZA.Renderer.Erase(newPos, bufferer);
                }
                foreach(RendererZandAge rZA in renderers)
                {
                    rZA.Renderer.Render(newPos, bufferer);
                }
            }

            /// <summary>
            /// Stamps the renderer with the current age and advances the counter for the next
            /// registration.
            /// </summary>
            RendererZandAge WrapRenderer(ITempRenderer renderer, int z)
            {
                int currentRegAge = m_LastAge;
                m_LastAge++;

                return new RendererZandAge
                {
                    Renderer = renderer,
                    Z = z,
                    Age = currentRegAge
                };
            }
        }

        /// <summary>
        /// Start and end of one merged span of curve slices, in x-axis units.
        /// SliceListWithCache.RebuildCache produces these, and they go to the slice drawer.
        /// </summary>
        public class PlainSlice
        {
            public double Start;
            public double End;
        }

        /// <summary>
        /// Cross-reference for curve slices. m_Slices maps slice ID to slice in both directions,
        /// and m_SlicesPerCurve groups the same slices by curve with a lazily merged span list. A
        /// slice is added to one curve's list, and each change to a list clears that list's merged
        /// cache.
        /// </summary>
        protected class CurveSlicesXRef : IEnumerable<KeyValuePair<int, ICurveSlice>>
        {
            /// <summary>
            /// Shared empty results returned for curves without slices, so callers never get null
            /// back.
            /// </summary>
            private static readonly IReadOnlyList<ICurveSlice>  s_EmptyList
                = new List<ICurveSlice>();

            private static readonly IReadOnlyList<PlainSlice> s_EmptyPlainList
                = new List<PlainSlice>();

            /// <summary>
            /// Slice ID to slice, searchable in both directions so a slice instance can be mapped
            /// back to its ID.
            /// </summary>
            private readonly IBiDirectionalMap<int, ICurveSlice> m_Slices;
            /// <summary>
            /// Curve ID to that curve's slices; an entry is created with the curve's first slice.
            /// </summary>
            private readonly IDictionary<int, SliceListWithCache> m_SlicesPerCurve;

            public CurveSlicesXRef()
            {
                m_Slices = new BiDirectionalMap<int, ICurveSlice>();
                m_SlicesPerCurve = new Dictionary<int, SliceListWithCache>();
            }

            /// <summary>
            /// IDs of all registered slices, across all curves.
            /// </summary>
            public ICollection<int> SliceIDs
            {
                get { return m_Slices.Keys; }
            }

            /// <summary>
            /// IDs of the curves that have at least one slice group.
            /// </summary>
            public ICollection<int> CurveIDs
            {
                get { return m_SlicesPerCurve.Keys; }
            }

            public int Count
            {
                get { return m_Slices.Count; }
            }

            public bool TryGetValue(int sliceId, out ICurveSlice slice)
            {
                return m_Slices.TryGetValue(sliceId, out slice);
            }

            public IEnumerator<KeyValuePair<int, ICurveSlice>> GetEnumerator()
            {
                return m_Slices.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// Returns the live unmerged list for the curve, or the shared empty list when the
            /// curve has no slices.
            /// </summary>
            public IReadOnlyList<ICurveSlice> GetSlicesPerCurve(int curveId)
            {
                SliceListWithCache retval;
                if(m_SlicesPerCurve.TryGetValue(curveId, out retval))
                {
                    return retval.Unmerged;
                }
                return s_EmptyList;
            }

            /// <summary>
            /// Returns the merged spans, rebuilding them first if the cache was cleared. Curves
            /// without slices get the shared empty list.
            /// </summary>
            public IReadOnlyList<PlainSlice> GetMergedSlicesPerCurve(int curveId)
            {
                SliceListWithCache retval;
                if(m_SlicesPerCurve.TryGetValue(curveId, out retval))
                {
                    return retval.Merged;
                }
                return s_EmptyPlainList;
            }

            /// <summary>
            /// Creates the curve's group on first use, appends the slice, clears the group's merged
            /// cache, and then registers the slice under sliceId in the ID map.
            /// </summary>
            public void AddSliceToCurve(int sliceId, ICurveSlice slice, int curveId)
            {
                SliceListWithCache slicesPerCurve;
                if(!m_SlicesPerCurve.TryGetValue(curveId, out slicesPerCurve))
                {
                    slicesPerCurve = new SliceListWithCache();
                    m_SlicesPerCurve.Add(curveId, slicesPerCurve);
                }

                slicesPerCurve.Unmerged.Add(slice);
                slicesPerCurve.InvalidateCache();

                m_Slices.Add(sliceId, slice);
            }

            /// <summary>
            /// Unregisters every slice of the curve from the ID map and cleans each one up, then
            /// drops the group. Returns false when the curve never had slices. A slice in the list
            /// that cannot be mapped back to an ID is skipped without cleanup.
            /// </summary>
            public bool RemoveCurve(int curveId)
            {
                SliceListWithCache slicesPerCurve;
                if(!m_SlicesPerCurve.TryGetValue(curveId, out slicesPerCurve))
                {
                    return false;
                }

                foreach(ICurveSlice slice in slicesPerCurve.Unmerged)
                {
                    int sliceId;
                    if(m_Slices.TryGetFirstKey(slice, out sliceId))
                    {
                        m_Slices.Remove(sliceId);
                        slice.Cleanup();
                    }
                }

                m_SlicesPerCurve.Remove(curveId);
                return true;
            }

            /// <summary>
            /// Clears the merged cache of one curve after its slices' visibility changed. Unknown
            /// curves are ignored.
            /// </summary>
            public void InvalidateCache(int curveId)
            {
                SliceListWithCache slicesPerCurve;
                if(!m_SlicesPerCurve.TryGetValue(curveId, out slicesPerCurve))
                {
                    return;
                }

                slicesPerCurve.InvalidateCache();
            }

            /// <summary>
            /// Scans each curve's list for this slice instance and clears only the first list that
            /// contains it.
            /// </summary>
            public void InvalidateCache(ICurveSlice slice)
            {
                foreach(SliceListWithCache l in m_SlicesPerCurve.Values)
                {
                    if(l.Unmerged.Contains(slice))
                    {
                        l.InvalidateCache();
                        return;
                    }
                }
            }

            /// <summary>
            /// Looks the slice up by ID, removes it from the first curve list that holds it, and
            /// clears that list's cache; it then unregisters the slice and cleans it up. An unknown
            /// ID returns false and changes nothing.
            /// </summary>
            public bool RemoveSlice(int sliceId)
            {
                ICurveSlice slice;
                if(!m_Slices.TryGetValue(sliceId, out slice))
                {
                    return false;
                }

                foreach(KeyValuePair<int, SliceListWithCache> kv in m_SlicesPerCurve)
                {
                    SliceListWithCache l = kv.Value;
                    if(l != null && l.Unmerged.Remove(slice))
                    {
                        l.InvalidateCache();
                        break;
                    }
                }

                m_Slices.Remove(sliceId);
                slice.Cleanup();
                return true;
            }

            /// <summary>
            /// Orders slices by Start and then by End, with nulls first. RebuildCache depends on
            /// this order to merge overlapping slices in one sweep.
            /// </summary>
            public class SliceStartThenEndComparer : IComparer<ICurveSlice>
            {
                public int Compare(ICurveSlice x, ICurveSlice y)
                {
                    if(x == null)
                    {
                        if(y == null)
                        {
                            return 0;
                        }
                        //y not null, hence y > x
                        return -1;
                    }
                    //x not null, y may be
                    if(y == null)
                    {
                        return 1;
                    }

                    int retval = x.Start.CompareTo(y.Start);
                    if(retval != 0)
                    {
                        return retval;
                    }
                    return x.End.CompareTo(y.End);
                }
            }

            /// <summary>
            /// Single shared instance used by every SliceListWithCache for sorting.
            /// </summary>
            private static readonly IComparer<ICurveSlice> s_StartEndComparer =
                new SliceStartThenEndComparer();

            /// <summary>
            /// Pairs a curve's slices with a cached list of their merged visible spans. An empty
            /// merged list means the cache is stale, and Merged rebuilds it on demand.
            /// </summary>
            public class SliceListWithCache
            {
                private readonly List<ICurveSlice> m_SliceList;
                private readonly List<PlainSlice> m_MergedSlices; //cache

                public SliceListWithCache()
                {
                    m_SliceList = new List<ICurveSlice>();
                    m_MergedSlices = new List<PlainSlice>();
                }

                /// <summary>
                /// After this call, the next read of Merged recomputes the spans from the slice
                /// list.
                /// </summary>
                public void InvalidateCache()
                {
                    //clear duplicate data
                    m_MergedSlices.Clear();
                }

                /// <summary>
                /// Sorts the slices in place and sweeps them once. Each visible slice whose Start
                /// is not past the running end is folded into the current span. Hidden slices are
                /// skipped and never widen a span. Example: visible [1,3], [2,5], [6,7] and [7,9]
                /// give spans [1,5] and [6,9]. It returns at once when the cache is filled or there
                /// are no slices; when no slice is visible the cache stays empty, and the sweep
                /// runs again on the next read.
                /// </summary>
                public void RebuildCache()
                {
                    if(m_SliceList.Count == 0 ||
                       m_MergedSlices.Count != 0)
                    {
                        return;
                    }

                    //sort by start and end
                    m_SliceList.Sort(s_StartEndComparer);

                    //create merged
                    int i = 0;
                    while(i < m_SliceList.Count)
                    {
                        if(m_SliceList[i].Visible == false)
                        {
                            ++i;
                            continue;
                        }

                        //create a new slice
                        double start = m_SliceList[i].Start;
                        double end = m_SliceList[i].End;

                        int j = i + 1;
                        while(j < m_SliceList.Count)
                        {
                            var nextSlice = m_SliceList[j];
                            if(nextSlice.Visible == false)
                            {
                                ++j;
                                continue;
                            }

                            //a next slice is only merged if it overlaps with
                            //the last one, or starts right when the other ends
                            if(nextSlice.Start > end)
                            {
                                break;
                            }
                            //increase new end; a slice lying inside the span leaves it as it is
                            end = Math.Max(end, m_SliceList[j].End);

                            ++j;
                        }

                        // The merged end is the largest end of the slices folded in. j already
                        // points at the first slice that was not folded in, so the outer loop
                        // resumes there.
                        m_MergedSlices.Add(new PlainSlice {Start = start, End = end});

                        //continue iteration at next value
                        i = j;
                    }
                }

                /// <summary>
                /// The live slice list. Callers that add to it or remove from it must call
                /// InvalidateCache, and RebuildCache reorders it by start and end.
                /// </summary>
                public List<ICurveSlice> Unmerged
                {
                    get { return m_SliceList; }
                }

                /// <summary>
                /// Reading this can sort Unmerged as a side effect, because it rebuilds the cache
                /// first.
                /// </summary>
                public IReadOnlyList<PlainSlice> Merged
                {
                    get
                    {
                        RebuildCache();
                        return m_MergedSlices;
                    }
                }
            }
        }

        #endregion

        #region PrivateClasses

        /// <summary>
        /// Cursor state set by pan and zoom gestures. UpdateCursor maps each value to a Windows
        /// cursor; with normal, it picks a cursor from what lies under the mouse.
        /// </summary>
        private enum CursorDirection
        {
            panUpDown,
            panLeftRight,
            ZoomNorth,
            ZoomWest,
            ZoomEast,
            ZoomSouth,
            normal,
            panning
        }

        /// <summary>
        /// An axis range (begin and end, in axis units) saved before a zoom so that UnZoomLevel can
        /// restore it.
        /// </summary>
        class ZoomEntry
        {
            double m_Begin;
            double m_End;

            public ZoomEntry(double begin, double end)
            {
                m_Begin = begin;
                m_End = end;
            }

            public double Begin
            {
                get { return m_Begin; }
                set { m_Begin = value; }
            }

            public double End
            {
                get { return m_End; }
                set { m_End = value; }
            }
        }

        /// <summary>
        /// One undo step in m_ZoomLevels: the bottom-axis range and the range of each y axis, keyed
        /// by axis ID, as they were before one zoom.
        /// </summary>
        class ZoomLevel
        {
            ZoomEntry xScale;
            public ZoomEntry XScale
            {
                get { return xScale; }
                set { xScale = value; }
            }

            Dictionary<int, ZoomEntry> yScales;
            public Dictionary<int, ZoomEntry> YScales
            {
                get { return yScales; }
                set { yScales = value; }
            }

            public ZoomLevel()
            {
                YScales = new Dictionary<int, ZoomEntry>();
            }

            /// <summary>
            /// A later entry for the same axis replaces the earlier one, so each axis holds one
            /// range per level.
            /// </summary>
            public void AddYZoomEntry(int axisID, double begin, double end)
            {
                YScales[axisID] = new ZoomEntry(begin, end);
            }

            public void AddXZoomEntry(double begin, double end)
            {
                // Replaces any x range recorded earlier in this level.
                XScale = new ZoomEntry(begin, end);
            }
        }

        #endregion

        #region Constants

        /// <summary>
        /// Panel and legend background; the BackGroundColor setter also applies it to both
        /// split-container panels.
        /// </summary>
        private readonly Color BACKGROUNDCOLOR = Color.FromArgb(204, 204, 204);
        private readonly Color CANVASCOLOR = Color.WhiteSmoke;

        /// <summary>
        /// Minor tick length in pixels on the bottom axis.
        /// </summary>
        private readonly int MINTICKSIZE = 5;
		/// <summary>
		/// Major tick length in pixels on the bottom axis.
		/// </summary>
		private readonly int TICKSIZE = 9;
        /// <summary>
        /// Pen width in pixels for explicit scooters.
        /// </summary>
        private const int SCOOTERWIDTH = 1;
        
		/// <summary>
		/// Z layers for TempRenderingCoordinator. The implicit scooter sits at LOW_Z and running
		/// mouse actions at HIGH_Z, so mouse-action overlays are drawn after it.
		/// </summary>
		private readonly int LOW_Z = 0;
		private readonly int HIGH_Z = 100;

        /// <summary>
        /// Returned wherever an axis, slice or line lookup finds nothing.
        /// </summary>
        public readonly int INVALIDID = -1;
        /// <summary>
        /// ID reserved for the bottom axis. Y-axis IDs start one above it, because m_AxisNextID
        /// starts here and is incremented before each use.
        /// </summary>
        public readonly int XAXISKEY = 2;

        /// <summary>
        /// Distance in pixels above the plot bottom at which the y-scooter creation strip starts.
        /// It is also used as the width and height of the legend checkbox.
        /// </summary>
        private const int c_CloseToAxisSensForScooter = 15;
        /// <summary>
        /// Inset in pixels of the x-scooter creation strip from the plot's left edge.
        /// </summary>
        private const int c_CloseToAxisScooterSafety = 3;
        /// <summary>
        /// Color lines count as hit when the mouse is fewer than this many pixels away
        /// horizontally, that is, within 2 pixels.
        /// </summary>
        private const int LINEHITMARGIN = 3;
        /// <summary>
        /// Fraction of the data span added as margin on each side when fitting. 0.05 turns data
        /// 10..20 into a scale of 9.5..20.5.
        /// </summary>
        private const double VIEWPROCENT = 0.05;
        /// <summary>
        /// Top panel margin, and the base of the bottom margin that UpdateXAxisTimeLabels computes.
        /// </summary>
        private const int MINIMALCHARTMARGIN = 2;
        private const int MINIMALDRAGAREA = 27;
        /// <summary>
        /// Pixel gap between a color line and its label.
        /// </summary>
        public const int COLORLINEMARGIN = 2;
        /// <summary>
        /// Pixel spacing used around text in the printed legend.
        /// </summary>
        private const int TEXTMARGIN = 5;
        /// <summary>
        /// Length in pixels of the color sample line in the printed legend, and the right padding
        /// of legend name labels.
        /// </summary>
        private const int LEGENDLINE = 10;
        /// <summary>
        /// Font family for overlay text whenever the layout manager reports a font size.
        /// </summary>
        private const string FONT = "Verdana";
        /// <summary>
        /// Ticks subtracted from the next point's time when a gap point is inserted; at 10,000
        /// ticks per millisecond this is 1 ms.
        /// </summary>
        private const int MINNRTICKS = 10000;
        /// <summary>
        /// Default bottom-axis label format. tChart1_GetAxisLabel parses the label text back using
        /// this layout with culture separators.
        /// </summary>
        private const string DEFAULTTIMEFORMAT = "yyyy/MM/dd HH:mm:ss.fff";
        /// <summary>
        /// Magnitude for infinite or NaN scale limits, and the sentinel of the view-range search in
        /// GetYScaleViewDataRange.
        /// </summary>
        private const double LARGE = 1e+06;

        #endregion Constants

        #region Private Members

        /// <summary>
        /// Arguments of the last mouse press. Double-click handling and form dragging read the
        /// press position from here.
        /// </summary>
        private MouseEventArgs m_StartPoint;

		/// <summary>
		/// Current gesture cursor state, read by UpdateCursor on each mouse move.
		/// </summary>
		private CursorDirection m_axisCursor = CursorDirection.normal;
		
		/// <summary>
		/// Active time-selection overlay between OnStartTimeSelection and OnEndTimeSelection.
		/// </summary>
		private TimeSelector m_TimeSelector;

        private bool m_ScooterEnabled;

        /// <summary>
        /// Curve ID to series. Keys come from m_CurveNextID, or are reused when curves are
        /// recreated on a chart type change.
        /// </summary>
        private IDictionary<int, BaseLine> m_Curves;
        
        /// <summary>
        /// Y-axis ID to axis. The bottom axis is not in this map; it is addressed by XAXISKEY.
        /// </summary>
        private IBiDirectionalMap<int, CustomAxis> m_Axes;

        /// <summary>
        /// Vertical constant lines by ID; CheckColorLinesVisible hides the pens of those outside
        /// the visible x range.
        /// </summary>
        private IBiDirectionalMap<int, CustomColorLine> m_ConstLines;

        /// <summary>
        /// Chart-wide color bands keyed by slice ID, drawn behind the series.
        /// </summary>
        private IBiDirectionalMap<int, CustomColorBand> m_Slices;

        /// <summary>
        /// Slices bound to curves. Their merged spans are drawn after each redraw by the slice
        /// manager's drawer.
        /// </summary>
        private CurveSlicesXRef m_CurveSlices;
        private readonly ICurveSliceManager m_CurveSliceMgr;

        /// <summary>
        /// Explicit scooters created by presses near the plot edges. ScooterVisible is true while
        /// this list is not empty.
        /// </summary>
        private IList<CustomScooter> m_Scooters;

        private bool m_EnableDragArea;

        /// <summary>
        /// True only while printing or exporting; it makes tChart1_BeforeDraw paint a legend into
        /// the chart image.
        /// </summary>
        private bool m_DrawLegend;
        /// <summary>
        /// Pixel height of that legend, which is added to the bottom margin when time labels are
        /// laid out. It is 0 when no legend is drawn.
        /// </summary>
        private int m_LegendHeight;

		/// <summary>
		/// Last issued IDs. Each is incremented before use, so the first curve, slice and constant
		/// line get ID 1, and the first y axis gets XAXISKEY + 1.
		/// </summary>
		private int m_AxisNextID;
		private int m_CurveNextID;
		private int m_ConstLineNextID;
        private int m_SliceNextID;
        private int m_CurveSliceNextID;
        /// <summary>
        /// Read at mouse down: a zoom rectangle starts only when zoom is allowed and pan is not,
        /// and a pan starts only in the opposite case.
        /// </summary>
        private bool m_AllowZoom;
		/// <summary>
		/// When true, new zoom rectangles use the zoom-out type.
		/// </summary>
		private bool m_ZoomOut;
		private bool m_AllowPan;
        /// <summary>
        /// When true, UpdateAxis refits all y scales after each data change.
        /// </summary>
        private bool m_AutoRange;

        /// <summary>
        /// When true, UpdateAxis slides the x range so the newest data stays in view. User pans,
        /// zooms and scrolls turn it off.
        /// </summary>
        private bool m_FollowMode;
		private bool m_AxisLabelsEnabled;
        private bool m_TimeLabelsEnabled;
        /// <summary>
        /// Set by drags and pans so that a context menu opening at the end of a right-button
        /// gesture is cancelled. Each new press clears it.
        /// </summary>
        private bool m_HoldContextMenu;

        /// <summary>
        /// Per-curve point limit; the oldest points are deleted once a curve would exceed it. The
        /// default is int.MaxValue.
        /// </summary>
        private int m_NumberOfDataPoints;
		
		/// <summary>
		/// The gesture in progress (zoom rectangle, pan or slicer), or null. Only its own mouse
		/// button drives it and ends it.
		/// </summary>
		private CustomMouseAction m_MouseAction;

		private IAxisLayOutManager m_AxisLayOutManager;

		private bool m_Stairs;
		private bool m_DrawAllPoints;

		private bool m_EnableTimeSelection;

        /// <summary>
        /// Scooter that follows the mouse. It is registered as a temporary renderer, and
        /// UpdateLegend reads its position.
        /// </summary>
        private IImplicitScooter m_ImplicitScooter;
        /// <summary>
        /// Font handed out by GetFontForScooterLabel. It is created once and disposed in Dispose.
        /// </summary>
        private ChartFont m_ScooterFontCache;

        /// <summary>
        /// Origin for relative time labels and for the relative range captions.
        /// </summary>
        private DateTime m_RelativeStartTime;
        private bool m_RelativeTimeLabels;

        /// <summary>
        /// Unit caption chosen by tChart1_GetAxisLabel and drawn centred under the bottom axis by
        /// UpdateXAxisTimeLabels.
        /// </summary>
        private string m_TimeText;

        /// <summary>
        /// Applied to times before they are shown in labels; UTC by default, and never null.
        /// </summary>
        private TimeZone m_TimeZone;

        private ChartType m_ChartType;

        /// <summary>
        /// Legend row count at the last RefillPanels; the splitter only moves when this changes.
        /// </summary>
        private Int32 lastRows;

        /// <summary>
        /// Legend panels and the curve IDs they show, matched by index. After RefillPanels, the
        /// legend FlowLayoutPanel holds the same panels in the same order, so a panel's index there
        /// yields its curve ID.
        /// </summary>
        private List<FlowLayoutPanel> m_Panels;
        private List<int> m_OrderedCurveIDs;

        private ZoomDirection m_ZoomDirection;
        /// <summary>
        /// Undo stack of zoom steps, newest last, popped by UnZoomLevel.
        /// </summary>
        private IList<ZoomLevel> m_ZoomLevels;

        private bool m_HideEmptyAxis;
        private bool m_HideCurveSliceWithCurve;
        private bool m_IgnoreBadSlicesOnFitYScale;

        /// <summary>
        /// Shared tooltip for legend name labels.
        /// </summary>
        private ToolTip m_ToolTip;
        /// <summary>
        /// Off-screen buffer used by temporary renderers and by the zoom animation. It is created
        /// in CreateImplicitScooter.
        /// </summary>
        private DoubleBufferer m_Bufferer;
        private readonly TempRenderingCoordinator  m_RenderMgr;
        #endregion

        #region Construction

        /// <summary>
        /// InitializeComponent must run first because Initialize configures tChart1. The readonly
        /// managers are created before Initialize registers the implicit scooter with m_RenderMgr.
        /// </summary>
        public TimeChart()
        {
            InitializeComponent();
            m_CurveSliceMgr = new FasterCurveSliceManager();
            m_RenderMgr = new TempRenderingCoordinator();
            Initialize();
        }

        /// <summary>
        /// Sets every default, styles the chart, wires pan and zoom gestures for the bottom axis,
        /// creates the implicit scooter and hooks the chart events. Axis numbering restarts at
        /// XAXISKEY, so the first created y axis gets 3.
        /// </summary>
        private void Initialize()
        {
            EnableColorPicker = true;
            EnableVisibilityCheckbox = true;

            m_AxisNextID = XAXISKEY;
            m_CurveNextID = 0;
            m_ConstLineNextID = 0;
            m_SliceNextID = 0;

            m_Axes = new BiDirectionalMap<int, CustomAxis>();
            m_ConstLines = new BiDirectionalMap<int, CustomColorLine>();
            m_Slices = new BiDirectionalMap<int, CustomColorBand>();
            m_CurveSlices = new CurveSlicesXRef();
            m_Scooters = new List<CustomScooter>();
            m_Curves = new Dictionary<int, BaseLine>();

            m_AutoRange = false;
            m_EnableTimeSelection = false;
            m_NumberOfDataPoints = int.MaxValue;
            m_AxisLabelsEnabled = true;
            m_ScooterEnabled = true;
            m_EnableDragArea = true;
            m_MouseAction = null;
            m_Stairs = false;
            m_DrawAllPoints = true;
            m_TimeSelector = null;
            m_RelativeTimeLabels = false;
            m_RelativeStartTime = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            m_TimeText = string.Empty;
            m_TimeZone = new UTCTimeZone();
            m_TimeLabelsEnabled = true;
            m_AllowZoom = true;
            m_AllowPan = false;
            m_ChartType = ChartType.None;
            m_ToolTip = new ToolTip();

            //chart appearance
            tChart1.Graphics3D.Supports3DText = false;
            tChart1.Aspect.View3D = false;
            tChart1.Chart.Walls.View3D = false;
            tChart1.Legend.Visible = false;
            tChart1.Walls.Back.Gradient.Visible = false;
            tChart1.Walls.Back.Color = CANVASCOLOR;
            tChart1.Panel.Color = BACKGROUNDCOLOR;
            tChart1.Panel.Gradient.Visible = false;
            tChart1.Panel.MarginTop = MINIMALCHARTMARGIN;
            tChart1.Zoom.Allow = false;
            tChart1.Aspect.ClipPoints = false;
            tChart1.Panning.Allow = Steema.TeeChart.ScrollModes.Both;
            tChart1.Zoom.Direction = Steema.TeeChart.ZoomDirections.Both;
            m_ZoomDirection = ZoomDirection.Both;

            splitContainerChart.Panel1.BackColor = BACKGROUNDCOLOR;
            splitContainerChart.Panel2.BackColor = BACKGROUNDCOLOR;
            splitContainerChart.IsSplitterFixed = false;

            //pan and zoom on the bottom axis
            CustomAxisScroll bottomScroll = new CustomAxisScroll(tChart1.Axes.Bottom);
            // Pans on the bottom axis end follow mode in OnAxisPan and reset the cursor in
            // OnEndAxisPan.
            bottomScroll.AxisPan += OnAxisPan;
            bottomScroll.EndAxisPan += OnEndAxisPan;

            // Zoom gestures on the bottom axis report to OnBeginAxisZoom, OnAxisZoom and
            // OnEndAxisZoom; the last of these records an undo step.
            var bottomZoom = new CustomAxisZoom(this) {Axis = tChart1.Axes.Bottom};
            bottomZoom.BeginAxisZoom += OnBeginAxisZoom;
            bottomZoom.AxisZoom += OnAxisZoom;
            bottomZoom.EndAxisZoom += OnEndAxisZoom;

            // Creating the scooter also creates m_Bufferer. The scooter is registered for
            // temporary rendering only when it implements ITempRenderer.
            m_ImplicitScooter = CreateImplicitScooter();
            ITempRenderer scooterRenderer = m_ImplicitScooter as ITempRenderer;
            if(scooterRenderer != null)
            {
                m_RenderMgr.Add(scooterRenderer, LOW_Z);
            }

            //bottom axis
            tChart1.Axes.Bottom.Title.Visible = false;
            tChart1.Axes.Bottom.Automatic = true;
            // Initial tick increment of 500 seconds, expressed in OLE date units through the
            // library's one-second step.
            tChart1.Axes.Bottom.Increment = 500 * Steema.TeeChart.Utils.GetDateTimeStep(Steema.TeeChart.DateTimeSteps.OneSecond);
            // Labels are formatted without local-time conversion; m_TimeZone is applied later in
            // tChart1_GetAxisLabel.
            tChart1.Axes.Bottom.Labels.LabelsAsLocalTime = false;
            tChart1.Axes.Bottom.Ticks.Length = TICKSIZE;
            tChart1.Axes.Bottom.Ticks.Color = Color.Black;
            tChart1.Axes.Bottom.MinorTicks.Length = MINTICKSIZE;
            tChart1.Axes.Bottom.MinorTicks.Color = Color.Black;
            tChart1.Axes.Bottom.Labels.DateTimeFormat = DEFAULTTIMEFORMAT;

            // Layout manager that places and sizes the y axes. AllowZoom below only sets the flag
            // read at mouse down.
            m_AxisLayOutManager = new AxisLayOutManager(tChart1);
            AllowZoom(true);

            m_Panels = new List<FlowLayoutPanel>();
            m_OrderedCurveIDs = new List<int>();
            m_ZoomLevels = new List<ZoomLevel>();

            m_HideEmptyAxis = false;
            m_HideCurveSliceWithCurve = true;
            m_IgnoreBadSlicesOnFitYScale = true;

            // Hooks the chart's mouse, draw, label, key and scroll events to this control.
            SubScribeEvents();
        }

        /// <summary>
        /// Creates the double buffer as a side effect, then returns the custom-drawn scooter; both
        /// are bound to this control.
        /// </summary>
        private IImplicitScooter CreateImplicitScooter()
        {
            m_Bufferer = new DoubleBufferer(this);
            return new CustomDrawnScooter(this);
        }

        /// <summary>
        /// Does nothing chart-specific until the chart and its graphics exist. After that, the old
        /// back buffer is dropped so that one is made at the new size. Follow mode, auto range and
        /// the y-axis layout are then refreshed between BeginChanges and EndChanges.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (tChart1 == null || tChart1.Graphics3D == null)
            {
                base.OnResize(e);
                return;
            }

            //the back buffer must be recreated with the new size
            if (tChart1.Graphics3D.BackBuffer != null)
            {
                tChart1.Graphics3D.BackBuffer.Dispose();
                tChart1.Graphics3D.BackBuffer = null;
            }

            base.OnResize(e);

            BeginChanges();
            try
            {
                UpdateAxis();
                UpdateLayOutMgr();
            }
            finally
            {
                EndChanges();
            }
        }

        /// <summary>
        /// Same sequence as OnResize. UpdateAxis does nothing while the control is hidden, so
        /// becoming visible is when follow mode and auto range catch up.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (tChart1 == null || tChart1.Graphics3D == null)
            {
                base.OnVisibleChanged(e);
                return;
            }

            if (tChart1.Graphics3D.BackBuffer != null)
            {
                tChart1.Graphics3D.BackBuffer.Dispose();
                tChart1.Graphics3D.BackBuffer = null;
            }

            base.OnVisibleChanged(e);

            BeginChanges();
            try
            {
                UpdateAxis();
                UpdateLayOutMgr();
            }
            finally
            {
                EndChanges();
            }
        }

        #endregion Construction

        #region Public Properties

        /// <summary>
        /// Forwards to the axis layout manager, which owns the flag.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        public bool FastRefresh
        {
            get { return m_AxisLayOutManager.FastRefresh; }
            set { m_AxisLayOutManager.FastRefresh = value; }
        }

        /// <summary>
        /// The buffer shared with temporary renderers; null after Dispose.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DoubleBufferer DoubleBufferer
        {
            get
            {
                return m_Bufferer;
            }
        }

        public Color BackGroundColor
		{
			get { return tChart1.Panel.Color; }
			// Keeps the chart panel and both split panels the same color so the legend area
			// matches the chart.
			set 
			{ 
				//chart background color
				tChart1.Panel.Color = value;
                splitContainerChart.Panel1.BackColor = value;
                splitContainerChart.Panel2.BackColor = value;
			}
		}

        public Color CanvasColor
		{
			get 
			{
				return tChart1.Walls.Back.Color;
			}
			set
			{
				//chart canvase color
				tChart1.Walls.Back.Color = value;
			}
		}

        public string Title
		{
			get { return tChart1.Header.Text; }
			set { tChart1.Header.Text = value; }
		}

        /// <summary>
        /// Enables or disables the scooter dragging functionality
        /// </summary>
        public bool EnableScooter
		{
			get { return m_ScooterEnabled; }
			// Raises PropertyChanged(Other) on every set, even when the value is unchanged.
			// Turning it off stops new scooters from being created and existing ones from being
			// picked at mouse down.
			set 
			{ 
				m_ScooterEnabled = value;
                OnPropertyChanged(this, new PropertyEventArgs(Property.Other));
			}
		}

        /// <summary>
        /// Enables or disables the possibility to change the curve color by clicking the color button in the legend.
        /// </summary>
        public bool EnableColorPicker { get; set; }

        /// <summary>
        /// Enables or disables the possibility to show/hide a curve by checking/unchecking the checkbox in the legend.
        /// </summary>
        public bool EnableVisibilityCheckbox { get; set; }

        /// <summary>
        /// Enables or disables the possibility to show/hide the implicit scooter 
        /// </summary>
        public bool ImplicitScooter
        {
            get { return m_ImplicitScooter.Active; }
            // Forwards to the implicit scooter's Active flag. UpdateLegend and MouseMove skip
            // their legend update while it is off.
            set { m_ImplicitScooter.Active = value; }
        }

		public bool Stairs
		{
			get { return m_Stairs; }
			// SetStairs applies the flag to every FastLine series and stores it; curves created
			// later read m_Stairs in CreateCurve.
			set
			{
				SetStairs(value);
				m_Stairs = value;
                OnPropertyChanged(this, new PropertyEventArgs(Property.Other));
			}
		}

		public bool DrawAllPoints
		{
			get { return m_DrawAllPoints; }
			// SetDrawAllPoints applies the flag to every FastLine curve; FasterLine curves created
			// later read m_DrawAllPoints.
			set
			{
				SetDrawAllPoints(value);
				m_DrawAllPoints = value;
                OnPropertyChanged(this, new PropertyEventArgs(Property.Other));
			}
		}

		/// <summary>
		/// Enables or disables the FollowMode. When set, the axis follow the new incoming data points
		/// </summary>
		public bool FollowMode
		{
			get { return m_FollowMode;}
			// Always raises PropertyChanged(FollowMode). Callers that must not notify can use
			// SetFollowMode(value, false).
			set 
			{ 
				SetFollowMode(value, true);
			}
		}

        [DefaultValue(true)]
        public bool EnableDragArea
        {
            get
            {
                return m_EnableDragArea;
            }
            // Stored only; nothing shown here reads it.
            set
            {
                m_EnableDragArea = value;
            }
        }

        /// <summary>
        /// When HideEmptyAxis is set, unvisible axes are automatically hidden and visible when not.
        /// </summary>
        public bool HideEmptyAxis
        {
            get { return m_HideEmptyAxis; }
            // Read by SetCurveVisible, which hides an axis once its last visible curve is hidden.
            set { m_HideEmptyAxis = value; }
        }

        /// <summary>
        /// When true, a curve's slices are shown and hidden together with the curve, and new slices
        /// take the curve's visibility.
        /// </summary>
        public bool HideCurveSliceWithCurve
        {
            get { return m_HideCurveSliceWithCurve; }
            set { m_HideCurveSliceWithCurve = value; }
        }

        /// <summary>
        /// When true, GetMinMaxValue ignores samples covered by the curve's slices while it
        /// searches the visible range.
        /// </summary>
        public bool IgnoreBadSlicesOnFitYScale
        {
            get { return m_IgnoreBadSlicesOnFitYScale; }
            set { m_IgnoreBadSlicesOnFitYScale = value; }
        }

		/// <summary>
		/// Enables or disables the SelectTime functionality. This enables the user to calculate time differences
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool EnableTimeSelection
		{
			get{ return m_EnableTimeSelection; }
			// Raises EnableTimeSelectionChanged only on a real change. OnEndTimeSelection clears
			// the field directly without raising it.
			set
			{
				if (value != m_EnableTimeSelection)
				{
					m_EnableTimeSelection = value;
					OnEnableTimeSelectionChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Axis ID of horizontal axis
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int GetXaxisID
		{
			// Constant ID of the bottom axis, for callers that address it alongside y axes.
			get { return XAXISKEY; }
		}

        #region Public DesignerSerializableOverridingProperties

        public new ContextMenuStrip ContextMenu
        {
            // Moves the Opening handler from the old menu to the new one, so the hold logic in
            // ContextMenuStrip_Opening applies to whichever menu is set. Setting the same menu
            // again does nothing.
            set
            {
                ContextMenuStrip oldContext = this.tChart1.ContextMenuStrip;
                if(value != oldContext)
                {
                    if(this.tChart1.ContextMenuStrip != null)
                    {
                        this.tChart1.ContextMenuStrip.Opening -= ContextMenuStrip_Opening;
                    }
                    this.tChart1.ContextMenuStrip = value;
                    if(this.tChart1.ContextMenuStrip != null)
                    {
						this.tChart1.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
                    }
                }
            }

            get
            {
                return this.tChart1.ContextMenuStrip;
            }
        }
        #endregion

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TimeZone ChartTimeZone
        {
            get
            {
                return m_TimeZone;
            }

            set
            {
                // Null falls back to a new UTC zone, so label code can use m_TimeZone without a
                // null check.
                if(value == null)
                {
                    m_TimeZone = new UTCTimeZone();
                }
                else
                {
                    m_TimeZone = value;
                }
            }
        }

        public bool AutoRange
        {
            get
            {
                return m_AutoRange;
            }

            set
            {
                // Switching on fits all y scales immediately; switching off leaves the scales
                // where they are. Pans and zooms on y axes switch it off through this setter,
                // which raises PropertyChanged.
                if(m_AutoRange != value)
                {
                    m_AutoRange = value;
                    if(m_AutoRange)
                    {
                        FitYScale();
                    }
                    OnPropertyChanged(this, new PropertyEventArgs(Property.Other));
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ScooterVisible
        {
            // True while at least one explicit scooter exists; the implicit scooter does not
            // count.
            get { return m_Scooters.Count > 0; }
        }

        public int NumberOfDataPoints
        {
            get { return m_NumberOfDataPoints; }
            set
            {
                // Takes effect on the next add; points already stored beyond the limit stay until
                // then.
                m_NumberOfDataPoints = value;
                OnPropertyChanged(this, new PropertyEventArgs(Property.Other));
            }
        }

        public bool LegendVisible
        {
            get
            {
                return !this.splitContainerChart.Panel2Collapsed;
            }

            set
            {
                // Collapses or shows the legend half of the split container, then refreshes the
                // legend values and the y-axis layout for the changed plot height.
                this.splitContainerChart.Panel2Collapsed = !value;
                UpdateLegend();
                UpdateLayOutMgr();
                OnPropertyChanged(this, new PropertyEventArgs(Property.Other));
            }
        }

        public bool AxisLabelsEnabled
        {
            get
            {
                return m_AxisLabelsEnabled;
            }
            set
            {
                // Applied to every y axis at once; the bottom axis keeps its own labels.
                m_AxisLabelsEnabled = value;
                UpdateYAxisLabels();
            }
        }

        public bool TitleEnabled
        {
            get
            {
                return tChart1.Chart.Header.Visible;
            }

            set
            {
                tChart1.Chart.Header.Visible = value;
   
            }
        }
		
        /// <summary>
        /// Also overwritten by chart type changes: XY plots switch it off and trends switch it on.
        /// </summary>
        public bool TimeLabelsEnabled
        {
            get { return m_TimeLabelsEnabled; }
            set { m_TimeLabelsEnabled = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ICollection<int> Slices
        {
            // IDs of chart-wide slices, live from the map.
            get { return m_Slices.Keys; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ICollection<int> CurveSlices
        {
            // IDs of curve slices across all curves.
            get { return m_CurveSlices.SliceIDs; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ICollection<int> Axes
        {
            get { return m_Axes.Keys; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ICollection<int> Curves
        {
            get { return m_Curves.Keys; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ICollection<int> ConstLines
        {
            get { return m_ConstLines.Keys; }
        }

        public DateTime RelativeTime
        {
            get
            {
                return m_RelativeStartTime;
            }
            set
            {
                m_RelativeStartTime = value;
            }
        }

        public bool RelativeTimeLabels
        {
            get
            {
                return m_RelativeTimeLabels;
            }

            set
            {
                m_RelativeTimeLabels = value;
            }
        }

        public ChartType ChartDataType
        {
            get { return m_ChartType; }
            // Switching to or from XYPlot rebuilds every curve, because trends use FasterLine
            // series and XY plots use Points series. Each curve's axis, title and color are
            // captured, all curves are removed (their data goes with the old series), the type is
            // stored, and the curves are created again under their old IDs with the default stride
            // and no pointer size.
            private set
            {
                if(value == m_ChartType) return;
                switch(value){
                    case ChartType.XYPlot:
                        m_TimeLabelsEnabled = false;
                        break;
                    case ChartType.Trend:
                        m_TimeLabelsEnabled = true;
                        break;
                    case ChartType.None:
                        break;
                    default:
                        throw new ArgumentException("Unknown value for ChartType");
                }

                //if chart type is changed from or to XYPlot
                //recreate all curves with the new type
                if(value == ChartType.XYPlot ||
                   m_ChartType == ChartType.XYPlot)
                {
                    int[] axes = new int[m_Curves.Count];
                    int[] curves = new int[m_Curves.Count];
                    String[] names = new String[m_Curves.Count];
                    Color[] colors = new Color[m_Curves.Count];

                    int i = 0;
                    foreach(KeyValuePair<int, BaseLine> curve in m_Curves)
                    {
                        curves[i] = curve.Key;
                        m_Axes.TryGetFirstKey(curve.Value.CustomVertAxis as CustomAxis, out axes[i]);
                        names[i] = curve.Value.Title;
                        colors[i] = curve.Value.Color;
                        i++;
                    }

                    i = 0;
                    for(; i < curves.Length; i++)
                    {
                        // Removing the last curve re-enters this setter with None. With no curves
                        // left, the nested call changes nothing but m_ChartType, which this call
                        // then overwrites with value.
                        RemoveCurve(curves[i]);
                    }

                    m_ChartType = value;

                    i = 0;
                    for(; i < axes.Length; i++)
                    {
                        // Passing the old ID makes CreateCurve reuse it instead of issuing a new
                        // one, so callers' curve IDs stay valid across the rebuild.
                        CreateCurve(axes[i], names[i], colors[i], curves[i], -1, "");
                    }
                    return;
                }
                m_ChartType = value;
            }
        }

        public ZoomDirection ZoomDirection
        {
            get
            {
                return m_ZoomDirection;
            }

            set
            {
                // Only a real change updates the library's zoom and panning modes and raises
                // PropertyChanged(ZoomDirection).
                if(value == m_ZoomDirection)
                {
                    return;
                }
              
                m_ZoomDirection = value;
                OnZoomDirectionChanged();
            }
        }

        /// <summary>
        /// Overridable hook; the base applies the direction to the chart and then notifies
        /// listeners.
        /// </summary>
        protected virtual void OnZoomDirectionChanged()
        {
            UpdateEffectiveZoomDirection(ZoomDirection);
            this.OnPropertyChanged(this, new PropertyEventArgs(Property.ZoomDirection));
        }

        public bool Stacked
		{
			get
			{ 
				return this.m_AxisLayOutManager.Stacked;
			}
			set
			{
				// Turning stacking on removes all explicit scooters first. In the stacked layout
				// the bottom strip no longer creates y-value scooters (see
				// CloseToBorderForScooter).
				if(value)
				{
				    HideScooter();
				}
                m_AxisLayOutManager.Stacked = value;
			    OnPropertyChanged(this, new PropertyEventArgs(Property.Stacked));
			}
		}

        /// <summary>
        /// Maps the direction onto the library. Zooming along one axis is paired with panning along
        /// the other, and Both allows both on both. Example: ZoomDirection.X gives horizontal zoom
        /// and vertical panning. Other values leave the settings unchanged.
        /// </summary>
        protected void UpdateEffectiveZoomDirection(ZoomDirection newDir)
        {
            switch(newDir)
            {
                case ZoomDirection.Both:
                    tChart1.Zoom.Direction = Steema.TeeChart.ZoomDirections.Both;
                    tChart1.Panning.Allow = Steema.TeeChart.ScrollModes.Both;
                    break;
                case ZoomDirection.X:
                    tChart1.Zoom.Direction = Steema.TeeChart.ZoomDirections.Horizontal;
                    tChart1.Panning.Allow = Steema.TeeChart.ScrollModes.Vertical;
                    break;
                case ZoomDirection.Y:
                    tChart1.Zoom.Direction = Steema.TeeChart.ZoomDirections.Vertical;
                    tChart1.Panning.Allow = Steema.TeeChart.ScrollModes.Horizontal;
                    break;
            }
        }

        internal Steema.TeeChart.TChart TeeChart
        {
            // Gives helper classes in this library direct access to the wrapped chart.
            get { return tChart1; }
        }

        #endregion PublicProperties

        #region ChartControlMethods

        /// <summary>
        /// Sets the x-scale range of the Graph
        /// </summary>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        public void SetXScaleRange(double minValue, double maxValue)
        {
            // Raises AxisScaleChanged for the bottom axis.
            SetXScaleRange(minValue, maxValue, false);
        }

        /// <summary>
        /// Sets the x-scale range of the Graph
        /// </summary>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        /// <param name="suppressEvent"></param>
        public void SetXScaleRange(double minValue, double maxValue, bool suppressEvent)
        {
            // Automatic is turned off first so that the library keeps these limits instead of
            // recomputing them from the data.
            Steema.TeeChart.Axis xAxis = this.tChart1.Chart.Axes.Bottom;
            xAxis.Automatic = false;

            // NaN and infinite limits are clamped to ±LARGE.
            if (Double.IsNegativeInfinity(minValue) || Double.IsNaN(minValue)) minValue = -LARGE;
            if (Double.IsPositiveInfinity(maxValue) || Double.IsNaN(maxValue)) maxValue = LARGE;

            // Maximum is written before Minimum, and the limits are used as given, with no check
            // that the minimum is below the maximum.
            xAxis.Maximum = maxValue;
            xAxis.Minimum = minValue;

            // Unless suppressed, listeners get the clamped limits, and OnAxisScaleChanged rechecks
            // which color lines fall in range.
            if(suppressEvent == false)
            {
                AxisScaleEventArgs ae = new AxisScaleEventArgs(XAXISKEY, minValue, maxValue);
                OnAxisScaleChanged(this, ae);
            }

            this.tChart1.PotentialDraw();
        }

        public void SetFollowMode(bool value, bool triggerEvent)
        {
            // Stores the flag; only triggerEvent decides whether PropertyChanged(FollowMode) is
            // raised.
            m_FollowMode = value;
            if(triggerEvent == true)
            {
                OnPropertyChanged(this, new PropertyEventArgs(Property.FollowMode));
            }
        }

        public void FollowXScaleRange(double minValue, double maxValue)
        {
            // Used by UpdateAxis in follow mode. The event is suppressed so that scrolling with
            // incoming data does not raise AxisScaleChanged for every added point.
            SetXScaleRange(minValue, maxValue, true);
        }
        
        /// <summary>
        /// Gets the x-scale range of the Graph
        /// </summary>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        public void GetXScaleRange(out double minValue, out double maxValue)
        {
            // AdjustMaxMin makes the bottom axis recompute its current limits before they are
            // read.
            Steema.TeeChart.Axis xAxis = this.tChart1.Chart.Axes.Bottom;
            tChart1.Axes.Bottom.AdjustMaxMin();
            maxValue = xAxis.Maximum;
            minValue = xAxis.Minimum;
        }

        public void GetXScaleRange(out DateTime minValue, out DateTime maxValue)
        {
            // Converts the limits from OLE automation dates; DateTime.FromOADate throws for values
            // outside its range.
            this.tChart1.Axes.Bottom.AdjustMaxMin();
            
            double min;
            double max;
            GetXScaleRange(out min, out max);
            minValue = DateTime.FromOADate(min);
            maxValue = DateTime.FromOADate(max);
        }


        /// <summary>
        /// Reads the x extent of the data, not the visible range. As a side effect it leaves the
        /// bottom axis with Automatic off.
        /// </summary>
        public void GetXScaleDataRange(out double minValue, out double maxValue)
        {
            //Adjust is needed for fastline as it only calculates the data when a draw has happened
            this.tChart1.Axes.Bottom.AdjustMaxMin();

            maxValue = this.tChart1.Axes.Bottom.MaxXValue;
            minValue = this.tChart1.Axes.Bottom.MinXValue;

            // In case of having no data or a single data point, both min and max are 
            // equal, this causes trouble in fitting so:
            if (minValue == maxValue)
            {
                //...  calculate the minimum and maximum with a tiny offset
                tChart1.Axes.Bottom.CalcMinMax(ref minValue, ref maxValue);
            }

            this.tChart1.Axes.Bottom.Automatic = false;
            
        }
        /// <summary>
        /// XY plots get a 5% margin on both sides, so data 0..200 becomes -10..210. Trends fit
        /// exactly, which puts the newest sample at the right edge.
        /// </summary>
        public void FitXScale()
        {
            double min;
            double max;
            GetXScaleDataRange(out min, out max);

            if (this.ChartDataType == ChartType.XYPlot)
            {
                double span = max - min;
                SetXScaleRange(min - (VIEWPROCENT * span), max + (VIEWPROCENT * span));
                return;
            }
            
            SetXScaleRange(min, max);
        }
        /// <summary>
        /// Creates a y-axis during runtime
        /// </summary>
        /// <param name="name"></param>
        /// <param name="Dockposition"></param>
        /// <returns></returns>
        public int CreateYaxis(string name, DockPosition Dockposition)
        {
            // The layout manager creates and places the axis. Pan and zoom gestures on it are
            // wired to the same handlers as the bottom axis.
            CustomAxis ca = this.m_AxisLayOutManager.CreateAxis(Dockposition);
            this.m_AxisLayOutManager.SetYScaleName(ca, name);

            CustomAxisScroll caS = new CustomAxisScroll(ca);
            caS.AxisPan += OnAxisPan;
            caS.EndAxisPan += OnEndAxisPan;

            var caZ = new CustomAxisZoom(this) {Axis = ca};
            caZ.BeginAxisZoom += OnBeginAxisZoom;
            caZ.AxisZoom += OnAxisZoom;
            caZ.EndAxisZoom += OnEndAxisZoom;

            // IDs are incremented before use from XAXISKEY, so the first y axis gets 3, then 4,
            // and so on. IDs of removed axes are not reissued until RemoveAllYaxis resets the
            // counter.
            this.m_AxisNextID++;
            m_Axes.Add(m_AxisNextID, ca);

            return this.m_AxisNextID;
        }

        /// <summary>
        /// Removes a y-axis
        /// </summary>
        /// <param name="axisID"></param>
        public void RemoveYaxis(int axisID)
        {
            // Curves on the axis are deactivated rather than removed; SetAxis reactivates a curve
            // when it is moved to another axis. An unknown ID throws ArgumentOutOfRangeException.
            CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);
            if (axis != null)
            {
                var lines = GetAllBaseLines(axis);
                foreach (var l in lines)
                {
                    //deactivate the line attached to the axis
                    l.Active = false;
                }

                m_Axes.Remove(axisID);
                this.m_AxisLayOutManager.RemoveYAxis(axis);
                axis.Dispose();
            }
            else
            {
                throw new ArgumentOutOfRangeException("axisID", "Axis not found");
                
            }
        }

        /// <summary>
        /// Removes all y-axes
        /// </summary>
        public void RemoveAllYaxis()
        {
            // Copies the keys first because RemoveYaxis changes m_Axes during the loop.
            List<int> y_axes = new List<int>(Axes);
            foreach (int yAxis in y_axes)
            {
                RemoveYaxis(yAxis);
            }

            // Restarts numbering, so the next created axis gets XAXISKEY + 1 again.
            m_AxisNextID = XAXISKEY;
        }

        /// <summary>
        /// Sets the y-scale range of a y-axis
        /// </summary>
        /// <param name="axisID"></param>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        public void SetYScaleRange(int axisID, double minValue, double maxValue)
        {
            // The event reports the limits as passed in, before the private overload replaces NaN
            // or infinite values with ±LARGE.
            CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis != null)
            {
            	//Set the axis to the new values
                SetYScaleRange(axis, minValue, maxValue);
                 //Raise event that the axis range has changed
                AxisScaleEventArgs ae = new AxisScaleEventArgs(axisID, minValue, maxValue);
                OnAxisScaleChanged(this, ae);
            }
            else
            {
                throw new ArgumentOutOfRangeException("axisID", "Axis not found");
            }
        }

        private void SetYScaleRange(Steema.TeeChart.Axis axis, double minValue, double maxValue)
        {
            //turn Automatic off because if not it will reset the axes
            axis.Automatic = false;
            
            //set infinity to the biggest and smallest double number
            if (Double.IsNegativeInfinity(minValue) || Double.IsNaN(minValue)) minValue = -LARGE;
            if (Double.IsPositiveInfinity(maxValue) || Double.IsNaN(maxValue)) maxValue = LARGE;
            
                //Set the axis to the new values
            axis.Maximum = maxValue;
            axis.Minimum = minValue;
    	    this.tChart1.PotentialDraw();
        }

        /// <summary>
        /// Gets the y-scale range of the slices of each y axis
        /// </summary>
        /// <param name="axisID"></param>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        public void GetYScaleDataRange(int axisID, out double minValue, out double maxValue)
        {
            // Uses the axis's data extent over all its series, whatever x range is visible. A flat
            // extent is widened by one unit each way, so 7..7 becomes 6..8 and fitting never
            // yields a zero-height scale.
            CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis != null)
            {
                axis.AdjustMaxMin();
               
                minValue = axis.MinYValue;
                maxValue = axis.MaxYValue;

            	//In case of having a single datapoint, both min and max are equal
                if(minValue == maxValue)
                {
                    minValue = minValue - 1;
                    maxValue = maxValue + 1;
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException("axisID", "Axis not found");
            }
        }

        /// <summary>
        /// Finds the min and max of every curve on this axis within the visible x range only.
        /// FindRange turns the x limits into an index range, GetMinMaxValue scans it, and the
        /// running extremes start from the LARGE sentinel. With no curve on the axis the pair stays
        /// at LARGE and -LARGE; a flat result is widened by one unit each way after each curve.
        /// </summary>
        public void GetYScaleViewDataRange(CustomAxis axis, out double minValue, out double maxValue)
        {
		    double minX;
            double maxX;
            GetXScaleRange(out minX, out maxX);

            List<int> curves = new List<int>(GetAllCurves(axis));

            minValue = LARGE;
            maxValue = -LARGE;

            foreach (int curveID in curves)
            {
                BaseLine curve;
                m_Curves.TryGetValue(curveID, out curve);
                if (curve != null)
                {
                    IndexRange range = FindRange(minX, maxX, curve.XValues);
                    double minCurveValue;
                    double maxCurveValue;
                    GetMinMaxValue(curve, curveID, range, out minCurveValue, out maxCurveValue);
                    if (minCurveValue < minValue)
                    {
                        minValue = minCurveValue;
                    }
                    if (maxCurveValue > maxValue)
                    {
                        maxValue = maxCurveValue;
                    }

                    if (minValue == maxValue)
                    {
                        minValue = minValue - 1;
                        maxValue = maxValue + 1;
                    }
                }
            }
        }

        public void GetYScaleViewDataRange(int axisID, out double minValue, out double maxValue)
		{
			CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);
            
            if (axis != null)
            {
			    // Throws for unknown IDs, like the other ID-based lookups.
			    GetYScaleViewDataRange(axis, out minValue, out maxValue);
            }
            else
            {
                throw new ArgumentOutOfRangeException("axisID", "Axis not found");
            }
		}

        public void GetYScaleRange(int axisID, out double minValue, out double maxValue)
        {
        	CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);
            
            if (axis != null)
            {
                GetYScaleRange(axis, out minValue, out maxValue);
            }
            else
            {
                throw new ArgumentOutOfRangeException("axisID", "Axis not found");
            }
        }

        /// <summary>
        /// Reads the limits as currently set, without recomputing them from the data.
        /// </summary>
        private void GetYScaleRange(Steema.TeeChart.Axis axis, out double minValue, out double maxValue)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            maxValue = axis.Maximum;
            minValue = axis.Minimum;
        }

        /// <summary>
        /// Sets the name of a y-axis
        /// </summary>
        /// <param name="axisID"></param>
        /// <param name="name"></param>
        public void SetYScaleName(int axisID, string name)
        {
        	CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);
            if (axis != null)
            {
                this.m_AxisLayOutManager.SetYScaleName(axis, name);
            }
            else
            {
                throw new ArgumentOutOfRangeException("axisID", "Axis not found");
            }
        }
        /// <summary>
        /// Gets the name of a y-axis
        /// </summary>
        /// <param name="axisID"></param>
        /// <returns></returns>
        public string GetYScaleName(int axisID)
        {
        	CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);
            if (axis != null)
            {
                return this.m_AxisLayOutManager.GetYScaleName(axis);
            }
            
            throw new ArgumentOutOfRangeException("axisID", "Axis not found");
        }

        /// <summary>
        /// Sets the color of a y-axis
        /// </summary>
        /// <param name="axisID"></param>
        /// <param name="color"></param>
        public void SetAxisColor(int axisID, Color color)
        {
        	CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis != null)
            {
                this.m_AxisLayOutManager.SetAxisColor(axis, color);
            }
            else
            {
                throw new ArgumentOutOfRangeException("axisID", "Axis not found");
            }
        }

        /// <summary>
        /// Gets the color of a y-axis
        /// </summary>
        /// <param name="axisID"></param>
        /// <param name="color"></param>
        public void GetAxisColor(int axisID, out Color color)
        {
        	CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis != null)
            {
                this.m_AxisLayOutManager.GetAxisColor(axis, out color);
            }
            else
            {
                throw new ArgumentOutOfRangeException("axisID", "Axis not found");
            }
        }

        public void SetAxisVisible(int axisID, bool visible)
        {
        	CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis == null)
            {
                throw new ArgumentOutOfRangeException("axisID", "Axis not found");
            }
            
            this.m_AxisLayOutManager.SetAxisVisible(axis, visible);
        }

        public bool GetAxisVisible(int axisID)
        {
        	CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis != null)
            {
                return this.m_AxisLayOutManager.GetAxisVisible(axis);
            }
            
            throw new ArgumentOutOfRangeException("axisID", "Axis not found");
        }

        public ICollection<int> GetAllCurves(int axisID)
        {
        	CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis != null)
            {
                return GetAllCurves(axis);
            }
            
            throw new ArgumentOutOfRangeException("axisID", "Axis not found");
        }

        /// <summary>
        /// Collects the IDs of curves whose vertical axis is this same instance, compared by
        /// reference. A null axis yields an empty list.
        /// </summary>
        public ICollection<int> GetAllCurves(CustomAxis axis)
        {
            ICollection<int> AllIDs = new List<int>();
            if (axis == null)
            {
                return AllIDs;
            }
            foreach (int curveKey in m_Curves.Keys)
            {
                BaseLine curve;
                m_Curves.TryGetValue(curveKey, out curve);
                if (curve != null)
                {
                    if (curve.GetVertAxis == axis)
                    {
                        AllIDs.Add(curveKey);
                    }
                }
            }
            return AllIDs;
        }

        /// <summary>
        /// Same search as GetAllCurves, but it returns the series themselves; RemoveYaxis uses it
        /// to deactivate them.
        /// </summary>
        public ICollection<BaseLine> GetAllBaseLines(Steema.TeeChart.Axis axis)
        {
            ICollection<BaseLine> allCurves = new List<BaseLine>();

            if(axis == null)
            {
                return allCurves;
            }
            
            foreach (int curveKey in m_Curves.Keys)
            {
                BaseLine curve;
                m_Curves.TryGetValue(curveKey, out curve);
                if (curve != null)
                {
                    if ((curve.GetVertAxis == axis))
                    {
                        allCurves.Add(curve);
                    }
                }
            }
            return allCurves;
        }

        /// <summary>
        /// Unknown IDs throw ArgumentException here, not ArgumentOutOfRangeException.
        /// </summary>
        public bool GetAutoFormat(int axisID)
        {
            CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis != null)
            {
                return axis.AutoFormat;
            }

            throw new ArgumentException("Axis not found!");
        }

        public void SetAutoFormat(int axisID, bool value)
        {
            CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis != null)
            {
                axis.AutoFormat = value;
                return;
            }

            throw new ArgumentException("Axis not found!");
        }

        public string GetYScaleFormat(int axisID)
        {
            CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis == null)
            {
                throw new ArgumentOutOfRangeException("axisID", "Axis not found");
            }

            return GetYScaleFormat(axis);
        }

        /// <summary>
        /// Maps a library axis back to its ID. Any horizontal axis is reported as XAXISKEY, and a
        /// vertical one is looked up in m_Axes by reference through CompareAxis. Axes not created
        /// by CreateYaxis yield INVALIDID.
        /// </summary>
        private int GetAxisKey(Steema.TeeChart.Axis axis)
        {
            int axisKey;
            if (axis.Horizontal)
            {
                axisKey = XAXISKEY;   
            }
            else
            {
                CompareAxis src = new CompareAxis(axis);
                if (m_Axes.TryGetFirstKey(src, out axisKey) == false)
                {
                    return INVALIDID;
                }
            }
            return axisKey;
        }

        private string GetYScaleFormat(CustomAxis axis)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            // The layout manager holds the format string; GetDecimal and GetFormat parse it.
            return this.m_AxisLayOutManager.GetYScaleFormat(axis);
        }

        private void SetScaleFormat(CustomAxis axis, string format)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            this.m_AxisLayOutManager.SetScaleFormat(axis, format);
        }


        /// <summary>
        /// Fits the data of all the off all y-axes
        /// </summary>
        public void FitYScale()
        {
        	// Pads each axis's data extent by 5% of its height on both sides, so data -2..8
        	// becomes -2.5..8.5. Each axis raises AxisScaleChanged through the public
        	// SetYScaleRange.
        	if (this.m_Axes != null)
            {
            	foreach (int a in m_Axes.Keys)
                {
					double maxValue, minValue;
                    GetYScaleDataRange(a, out minValue, out maxValue);

					double height = Math.Abs(maxValue - minValue);
					double min = minValue - VIEWPROCENT * height;
					double max = maxValue + VIEWPROCENT * height;
					SetYScaleRange(a, min, max);
                }
            }
        }

		/// <summary>
		/// Fits the data of all the off all y-axes to the x-range currently visible
		/// </summary>
		public void FitAllYScaleToXViewRange()
		{
			// Fits each y axis separately to the samples inside the current x view.
			if (this.m_Axes != null)
			{
                foreach (int a in m_Axes.Keys)
				{
					FitYScaleToXViewRange(a);
				}
			
			}
		}

		/// <summary>
		/// Fits the data of a y-axis to the x-range currently visible
		/// </summary>
		public void FitYScaleToXViewRange(int axisID)
		{
		    // Acts on positive IDs only; y-axis IDs start above XAXISKEY.
		    if(axisID > 0)
		    {
		        double maxValue;
		        double minValue;
				GetYScaleViewDataRange(axisID, out minValue, out maxValue);

				// Same 5% padding as FitYScale, applied to the extent found inside the visible x
				// range.
				double height = Math.Abs(maxValue - minValue);
				double min = minValue - VIEWPROCENT * height;
				double max = maxValue + VIEWPROCENT * height;
				SetYScaleRange(axisID, min, max);
		    }
		}

        /// <summary>
        /// Scans indRange for the smallest and largest non-null y values. It returns +∞ and -∞ when
        /// none is found, which leaves the caller's running extremes unchanged. With
        /// IgnoreBadSlicesOnFitYScale on and any curve slices present, indices inside this curve's
        /// slices are skipped.
        /// </summary>
        private void GetMinMaxValue(BaseLine curve, int curveID, IndexRange indRange, out double minValue, out double maxValue)
        {
            double[] values = curve.YValues.Value;
            minValue = System.Double.PositiveInfinity;
            maxValue = System.Double.NegativeInfinity;
            
            if (m_IgnoreBadSlicesOnFitYScale && m_CurveSlices.Count > 0)
            {
                IList<SliceIndices> badSlices = GetBadSliceBoundaryIndices(curve, curveID);

                //get bounds of all bad slices
                int next = 0;
                int nextStart;
                int nextEnd;
                // Example: slice index ranges (3,5) and (10,12) over indices 0..15 leave 0..2,
                // 6..9 and 13..15 in the scan. At i=3 the loop jumps to 5, looks for the next
                // slice starting after 3, finds (10,12), and later skips it the same way.
                bool sliceExists = GetBoundaryValueOfNextSlice(badSlices, next, Int32.MinValue, out next, out nextStart, out nextEnd);

                for (int i = indRange.First; i < indRange.First + indRange.Count; i++)
                {
                    //is bad data? -> ignore, and go to next section after bad data
                    if(sliceExists && i >= nextStart)
                    {
                        // Jumping to the slice's end index lets the loop's ++ resume one past it,
                        // so the end index is skipped as well. A slice that ended before i is
                        // only passed over, and i is checked again against the next one.
                        i = Math.Max(nextEnd, i - 1);
                        // The search starts at the current entry and wants a Start greater than
                        // the one just used, so further slices with the same start index are
                        // passed over.
                        sliceExists = GetBoundaryValueOfNextSlice(badSlices, next, nextStart, out next, out nextStart, out nextEnd);
                    }

                    else if (!curve.IsNull(i))
                    {
                        if (values[i] < minValue)
                        {
                            minValue = values[i];
                        }
                        if (values[i] > maxValue)
                        {
                            maxValue = values[i];
                        }
                    }
                }
            }
            else
            {
                for (int i = indRange.First; i < indRange.First + indRange.Count; i++)
                {
                    if (!curve.IsNull(i))
                    {
                        if (values[i] < minValue)
                        {
                            minValue = values[i];
                        }
                        if (values[i] > maxValue)
                        {
                            maxValue = values[i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first entry at or after startIndex whose Start exceeds lastStart, together
        /// with its position, or false when none remains. The list must be sorted by Start, as
        /// GetBadSliceBoundaryIndices returns it.
        /// </summary>
        private bool GetBoundaryValueOfNextSlice(IList<SliceIndices> sliceBoundaries, 
                                                 int startIndex, int lastStart, 
                                                 out int nextIndex, out int nextStart, out int nextEnd)
        {
            nextStart = nextEnd = nextIndex = 0;
            int nextPossible = startIndex;
            while(nextPossible < sliceBoundaries.Count)
            {
                SliceIndices si = sliceBoundaries[nextPossible];
                if(si.Start > lastStart)
                {
                    nextStart = si.Start;
                    nextEnd = si.End;
                    nextIndex = nextPossible;
                    return true;
                }
                ++nextPossible;
            }

            return false;
        }

        /// <summary>
        /// Converts each slice's start and end time into indices of the curve's x values through
        /// FindValue, then sorts the pairs by start index.
        /// </summary>
        private IList<SliceIndices> GetBadSliceBoundaryIndices(BaseLine curve, int curveId)
        {
            List<SliceIndices> badSlices = new List<SliceIndices>();
            foreach (var curveSlice in m_CurveSlices.GetSlicesPerCurve(curveId))
            {
                SliceIndices si = new SliceIndices();
                si.Start = FindValue(curveSlice.Start, curve.XValues);
                si.End = FindValue(curveSlice.End, curve.XValues);
                badSlices.Add(si);
            }

            badSlices.Sort(SliceIndices.Comparer); //sorted by start index
            return badSlices;
        }

        /// <summary>
        /// Set the position of the axis to the Dockposition edge of the Chart
        /// </summary>
        /// <param name="axisID"></param>
        /// <param name="Dockposition"></param>
        public void SetDockPosition(int axisID, DockPosition Dockposition)
        {
        	CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis != null)
            {
                // The layout manager moves the axis to the requested edge and rearranges the
                // others.
                this.m_AxisLayOutManager.SetDockPosition(axis, Dockposition);
            }
            else
            {
                throw new ArgumentOutOfRangeException("axisID", "Axis not found");
            }
        }

        /// <summary>
        /// Get the position of the axis
        /// </summary>
        /// <param name="axisID"></param>
        /// <returns></returns>
        public DockPosition GetDockPosition(int axisID)
        {
        	CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis != null)
            {
                return this.m_AxisLayOutManager.GetDockPosition(axis);
            }

            throw new ArgumentOutOfRangeException("axisID", "Axis not found");
        }

        /// <summary>
        /// Set the grids of the axes.
        /// The grid consists of the horizontal and vertical lines behind the curves
        /// </summary>
        /// <param name="axisID"></param>
        /// <param name="value"></param>
        public void SetGridLines(int axisID, bool value)
        {
        	CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);
            if (axis != null)
            {
                // Shows or hides the horizontal grid lines that belong to this y axis.
                axis.Grid.Visible = value;
            }
            else
            {
                throw new ArgumentOutOfRangeException("axisID", "Axis not found");
            }
            
        }

        /// <summary>
        /// Get the grids of an axis.
        /// The grid consists of the horizontal and vertical lines behind the curves
        /// </summary>
        /// <param name="axisID"></param>
        /// <returns></returns>
        public bool GetGridLines(int axisID)
        {
        	CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);
            if (axis != null)
            {
                return axis.Grid.Visible;
            }
            else
            {
                throw new ArgumentOutOfRangeException("axisID", "Axis not found");
            }
        }

        /// <summary>
        /// Trend curves mark their x values as DateTime so that the library reads them as OLE
        /// dates; XY plots keep plain numbers.
        /// </summary>
        void FormatCurve(BaseLine fastLine)
        {
			//Convert all DateTime values to doubles that represent the time
            fastLine.XValues.DateTime = (this.ChartDataType != ChartType.XYPlot);
        }

        public int CreateCurve(int axisID, string name, Color color, string toolTipText="")
        {
            // A curveID of -1 requests a new ID, and a stride of -1 is passed through to a
            // FasterLine unchanged.
            return CreateCurve(axisID, name, color, -1, -1, toolTipText);
        }

        public int CreateCurve(int axisID, string name, Color color, double eqStride, string toolTipText="")
        {
            return CreateCurve(axisID, name, color, -1, eqStride, toolTipText);
        }

        /// <summary>
        /// Converts the sampling interval into OLE date units by converting two times that far
        /// apart and subtracting. One second gives about 1/86400 ≈ 0.0000116.
        /// </summary>
        public int CreateCurve(int axisID, string name, Color color, TimeSpan samplingTime, string toolTipText = "")
        {
            var t0 = new DateTime(2012, 1, 1, 0, 1, 0);
            var t1 = t0 + samplingTime;
            double eqStride = t1.ToOADate() - t0.ToOADate();
            return CreateCurve(axisID, name, color, -1, eqStride, toolTipText);
        }

        public int CreateCurve(int axisID, string name, int pointerSize, Color color, string toolTipText="")
        {
            // A pointer size selects a Line series with circular markers instead of the default
            // series for the chart type.
            return CreateCurve(axisID, name, color, -1, -1, toolTipText, pointerSize);
        }

        /// <summary>
        /// Picks the series type: a Line with circle pointers when pointerSize is given, a
        /// FasterLine for trends (with the stairs, draw-all-points and stride settings), and a
        /// Points series for XY plots. The axis is resolved after the series joins the chart, and a
        /// missing axis throws. A negative curveID issues the next ID, while a given one, as used
        /// when curves are rebuilt, is kept. It ends by refreshing the y labels and adding a legend
        /// panel.
        /// </summary>
        private int CreateCurve(int axisID, string name, Color color, int curveID, double samplingTime, string toolTipText = "" , int pointerSize = -1)
        {
            BaseLine line;
            if (pointerSize > -1) 
            {
                Steema.TeeChart.Styles.Line customLine = new Steema.TeeChart.Styles.Line(this.tChart1.Chart);
                line = customLine;
                customLine.Pointer.HorizSize = pointerSize;
                customLine.Pointer.VertSize = pointerSize;
                customLine.Pointer.Style = PointerStyles.Circle;
                customLine.Pointer.Visible = true;
                customLine.Pointer.Color = color;
                customLine.Pointer.Pen.Color = color;
                customLine.Stairs = m_Stairs;
            }
            else if (this.ChartDataType != ChartType.XYPlot)
            {
                FasterLine fasterLine = new FasterLine(this.tChart1.Chart);
                
                line = fasterLine;
                fasterLine.DrawAllPoints = m_DrawAllPoints;
                fasterLine.Stairs = m_Stairs;
                fasterLine.SamplingTime = samplingTime;
            }
            else
            {
                Steema.TeeChart.Styles.Points points = new Steema.TeeChart.Styles.Points(tChart1.Chart);
                line = points;
                points.Pointer.HorizSize = 1;
                points.Pointer.VertSize = 1;
                points.Pointer.Style = PointerStyles.SmallDot;
            }
            line.Title = name;
            line.Tag = toolTipText;
            line.Active = true; //true by default, legend would not show otherwise
            tChart1.Series.Add(line);

            //Adding of line to chart computes colors automatically. Must be called AFTER adding of line to chart.
            line.LinePen.Width = 1;
            line.Color = color;

            // These draw hooks clip each series to the box spanned by its axes while its values
            // are drawn.
            line.BeforeDrawValues += BaseLine_BeforeDrawValues;
            line.AfterDrawValues += BaseLine_AfterDrawValues;

            // Null points are left unpainted. AddDataPoint stores NaN values, infinite values and
            // gap markers as nulls, and this setting is what shows them as breaks in the line.
            line.TreatNulls = TreatNullsStyle.DoNotPaint;
            line.TreatNaNAsNull = false;
            
            CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);
            if (axis == null)
            {
                throw new ArgumentOutOfRangeException("axisID", "Axis with ID " + axisID.ToString() + " not found!");
            }

            line.CustomVertAxis = axis;
            this.FormatCurve(line);

            if (curveID < 0)
            {
                curveID = ++m_CurveNextID;
            }

            m_Curves.Add(curveID, line);

            UpdateYAxisLabels();
            CreateLegendBox(curveID);
            
            return curveID;
        }
        /// <summary>
        /// Clips drawing to the rectangle spanned by the series' horizontal and vertical axes, so
        /// points outside the current scales are not painted over the margins and other axes.
        /// </summary>
        private void BaseLine_BeforeDrawValues(object sender, Graphics3D g)
        {
            BaseLine series = sender as BaseLine;
            if (series == null)
            {
                return;
            }

            //do not draw values out of chart area rectangle
            int left = series.GetHorizAxis.IStartPos;
            int right = series.GetHorizAxis.IEndPos;
            int top = series.GetVertAxis.IStartPos;
            int bot = series.GetVertAxis.IEndPos;

            //crop outside values
            this.tChart1.Graphics3D.ClipRectangle(left, top, right, bot);
        }

        /// <summary>
        /// Lifts the clip set in BeforeDrawValues so that later drawing, such as overlays, is not
        /// confined to the last series' box.
        /// </summary>
        private void BaseLine_AfterDrawValues(object sender, Graphics3D g)
        {
            this.tChart1.Graphics3D.ClearClipRegions();
        }

        /// <summary>
        /// Detaches the series from the chart and from its draw hooks before disposing it, then
        /// refreshes labels and legend values. When no curves remain, the chart type resets to None
        /// so the next data may be of either kind. Finally the legend panel and the curve's slices
        /// are dropped, and the slices are cleaned up.
        /// </summary>
        public void RemoveCurve(int curveID)
        {
            BaseLine line;
            m_Curves.TryGetValue(curveID, out line);
            if (line == null)
            {
                throw new ArgumentOutOfRangeException("curveID", "Curve not found");
            }

            // remove curve from chart
            this.tChart1.Series.Remove(line);

            line.BeforeDrawValues -= BaseLine_BeforeDrawValues;
            line.AfterDrawValues -= BaseLine_AfterDrawValues;

            // remove curve from curves
            m_Curves.Remove(curveID);
            
            //Dispose the curve
            line.Dispose();

            //update label with axis names
            UpdateYAxisLabels();
            UpdateLegend();

            if (m_Curves.Count == 0)
            {
                this.ChartDataType = ChartType.None;
            }
            RemoveLegendBox(curveID);

            m_CurveSlices.RemoveCurve(curveID);
        }

        // Works for Fastline object
        public void SetCurveStyle(int curveID, int lineThickness, DashStyle lineStyle)
        {
            BaseLine line;
            m_Curves.TryGetValue(curveID, out line);

            if (line != null)
            {
                // Applies to the series' line pen only; pointer markers keep their own pen.
                line.LinePen.Width = lineThickness;
                line.LinePen.Style = lineStyle;

                UpdateYAxisLabels();
            }
            else
            {
                throw new ArgumentOutOfRangeException("curveID", "Curve not found");
            }

        }

        public void GetCurveStyle(int curveID, out int lineThickness, out DashStyle lineStyle)
        {
            BaseLine line;
            m_Curves.TryGetValue(curveID, out line);

            if (line != null)
            {
                // Reports the pen width and dash style currently on the series.
                lineThickness = line.LinePen.Width;
                lineStyle = line.LinePen.Style;
            }
            else
            {
                throw new ArgumentOutOfRangeException("curveID", "Curve not found");
            }

        }

        /// <summary>
        /// Only Line series have pointers, so FasterLine and Points curves skip the pointer
        /// recolor. The legend button is updated before CurveColorChanged is raised.
        /// </summary>
        public void SetCurveColor(int curveID, Color color)
        {
            BaseLine line;
            m_Curves.TryGetValue(curveID, out line);

            if (line != null)
            {
                // Set the color of the curve in the chart
                line.Color = color;

                // Set the color of de line and the points of the line (in case of a diagram)
                Steema.TeeChart.Styles.Line pline = line as Steema.TeeChart.Styles.Line;
                if (pline != null)
                {
                    pline.Pointer.Color = color;
                    pline.Pointer.Pen.Color = color;
                }

                UpdateYAxisLabels();
                UpdateLegendColor(curveID, color);
                OnCurveColorChanged(this, new CurveColorChangedEventArgs(curveID, color));
            }
            else
            {
                throw new ArgumentOutOfRangeException("curveID", "Curve not found");
            }

        }

        public void GetCurveColor(int curveID, out Color color)
        {
            BaseLine line;
            m_Curves.TryGetValue(curveID, out line);

            if (line != null)
            {
                // Reports the series color, which the legend button mirrors.
                color = line.Color;
            }
            else
            {
                throw new ArgumentOutOfRangeException("curveID", "Curve not found");
            }

        }

        /// <summary>
        /// Unknown IDs are ignored here, unlike most curve setters.
        /// </summary>
        public void SetCurveName(int curveID, string curveName, string toolTipText = "", String legendName = "")
        {
            BaseLine line;
            m_Curves.TryGetValue(curveID, out line);
            if (line != null)
            {
                line.Title = curveName;
                line.Tag = toolTipText;

                //update label with axis names because the link between the axis and the curves must be known
                UpdateYAxisLabels();

                //it is possible to have a different name in the legend box than 
                //in the graph for optimal reduction of space
                if (legendName == "")
                {
                    UpdateNameInLegend(curveID, curveName, toolTipText);
                }
                else //legendname has been filled in
                {
                    UpdateNameInLegend(curveID, legendName, toolTipText);
                }
            }
        }

        public void SetCurveName(int curveID, string curveName, string toolTipText)
        {
            // Same as the four-argument overload; the legend shows curveName.
            SetCurveName(curveID, curveName, toolTipText, "");
        }

        /// <summary>
        /// Returns INVALIDID for unknown curves instead of throwing.
        /// </summary>
        public int GetAxis(int curveID)
        {
            BaseLine line;
            m_Curves.TryGetValue(curveID, out line);

            if (line != null)
            {
                return GetAxisKey(line.GetVertAxis);
            }
            return INVALIDID;
        }
        /// <summary>
        /// Reactivates the curve, which undoes the deactivation done by RemoveYaxis. Unknown curve
        /// or axis IDs are ignored silently.
        /// </summary>
        public void SetAxis(int curveID, int axisID)
        {
            BaseLine line;
            m_Curves.TryGetValue(curveID, out line);
            CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);
            if ((line != null) && (axis != null))
            {
                line.CustomVertAxis = axis;
                line.Active = true;
            }
        }

        /// <summary>
        /// Unknown curves throw even when HideCurveSliceWithCurve is off. Only slices whose
        /// visibility actually changes cause the curve's cache to be cleared.
        /// </summary>
        protected void ShowCurveSlices(int curveID, bool visible)
        {
            BaseLine line;
            if(!m_Curves.TryGetValue(curveID, out line))
            {
                throw new ArgumentOutOfRangeException("curveID", "Invalid curveID");
            }

            if(m_HideCurveSliceWithCurve == false)
            {
                return;
            }

            bool mustInvalidate = false;
            foreach(var slice in m_CurveSlices.GetSlicesPerCurve(curveID))
            {
                if(slice.Visible != visible)
                {
                    slice.Visible = visible;
                    mustInvalidate = true;
                }
            }

            if(mustInvalidate)
            {
                m_CurveSlices.InvalidateCache(curveID);
            }
        }

        /// <summary>
        /// Returns early when the curve already has the requested visibility, so no event fires.
        /// Otherwise the legend checkbox and the curve's slices follow, and with HideEmptyAxis so
        /// does the axis: it is hidden when its last visible curve goes and shown again with the
        /// first.
        /// </summary>
        public void SetCurveVisible(int curveID, bool visible)
        {
            BaseLine curve;
            m_Curves.TryGetValue(curveID, out curve);
            if(curve == null)
            {
                throw new ArgumentOutOfRangeException("curveID", "Curve not found");
            }

            if (curve.Visible == visible)
            {
                return;
            }
            curve.Visible = visible;

            //update label with axis names because the link between the axis and the curves must be known
            UpdateYAxisLabels();
            UpdateLegendVisibility(curveID, visible);

            ShowCurveSlices(curveID, visible);

            if (m_HideEmptyAxis)
            {
                int axisID = GetAxis(curveID);
                if(axisID > 0)
                {
                    IList<int> curveIDs = GetVisibleAxisCurves(axisID);
                    if(curveIDs.Count == 0)
                    {
                        SetAxisVisible(axisID, false);
                    }
                    else
                    {
                        SetAxisVisible(axisID, true);
                    }
                }
            }
            OnCurveVisibilityChanged(this, new CurveVisibilityChangedEventArgs(curveID, visible));
        }

        /// <summary>
        /// Used by ZoomHandler to find the stacked axis band under a press.
        /// </summary>
        private IList<int> GetAllVisibleAxis()
        {
            IList<int> ls = new List<int>();
            foreach (int axisID in Axes)
            {
                if (GetAxisVisible(axisID))
                {
                    ls.Add(axisID);
                }
            }
            return ls;
        }

        /// <summary>
        /// IDs of visible curves whose vertical axis has this ID.
        /// </summary>
        private IList<int> GetVisibleAxisCurves(int axisID)
        {
            IList<int> visibleCurveList = new List<int>();
            foreach (int curveID in Curves)
            {
                bool curveVisible = GetCurveVisible(curveID);
                int curveAxisID = GetAxis(curveID);
                if ((axisID == curveAxisID) && curveVisible)
                {
                    visibleCurveList.Add(curveID);
                }
            }
            return visibleCurveList;
        }

        public bool GetCurveVisible(int curveID)
        {
            BaseLine curve;
            m_Curves.TryGetValue(curveID, out curve);

            if (curve != null)
            {
                // Unknown IDs throw ArgumentOutOfRangeException.
                return curve.Visible;
            }
            else
            {
                throw new ArgumentOutOfRangeException("curveID", "Curve not found");
            }
        }

        public string GetCurveName(int curveID)
        {
            BaseLine curve;
            m_Curves.TryGetValue(curveID, out curve);

            if (curve != null)
            {
                return curve.Title;
            }
            else
            {
                throw new ArgumentOutOfRangeException("curveID", "Curve not found");
            }
        }

        /// <summary>
        /// Clears one curve's points but keeps the curve, its axis and its legend entry.
        /// </summary>
        public void ClearDatePoints(int curveID)
        {
            BaseLine fline;
            m_Curves.TryGetValue(curveID, out fline);
            if (fline != null)
            {
                fline.Clear();
            }
            else
            {
                throw new ArgumentOutOfRangeException("curveID", "Curve not found");
            }
        }

        /// <summary>
        /// Clears every series and resets the chart type so the next data can be of either kind;
        /// curves and axes stay in place.
        /// </summary>
        public void ClearDataPoints()
        {
            if (this.tChart1 != null)
            {
                foreach (BaseLine series in this.tChart1.Series)
                {
                    series.Clear();
                }
            }
            this.ChartDataType = ChartType.None;
        }

        /// <summary>
        /// Applies to series that are FastLine instances; Line and Points curves keep their own
        /// setting.
        /// </summary>
        private void SetStairs(bool stairs)
        {
            if (this.tChart1 != null)
            {
                foreach (BaseLine series in this.tChart1.Series)
                {
                    FastLine f = series as FastLine;
                    if(f != null)
                    {
                        f.Stairs = stairs;
                    }
                }
            }

            m_Stairs = stairs;
        }

        /// <summary>
        /// An unknown ID makes the dictionary indexer throw KeyNotFoundException before the null
        /// check. Curves that are not FastLine report false.
        /// </summary>
        public bool GetStairs(int curveID)
        {
            if (this.tChart1 != null)
            {
                BaseLine line = m_Curves[curveID];
                if (line == null)
                {
                    throw new ApplicationException("Line object not present");
                }
                FastLine fline = line as FastLine;
                if(fline != null)
                {
                    return fline.Stairs;
                }
            }
            return false;
        }

        /// <summary>
        /// Changes one curve only; the chart-wide Stairs flag and later curves are not affected.
        /// </summary>
        public void SetStairs(int curveID, bool stairs)
        {
            if (this.tChart1 != null)
            {
                BaseLine line = m_Curves[curveID];
                if (line == null)
                {
                    throw new ApplicationException("Line object not present");
                }
                FastLine fline = line as FastLine;
                if(fline != null)
                {
                    fline.Stairs = stairs;
                }
            }
        }

        /// <summary>
        /// Applies to the stored curves that are FastLine instances, then remembers the flag for
        /// curves created later.
        /// </summary>
        private void SetDrawAllPoints(bool draw)
        {
            if (this.tChart1 != null)
            {
                foreach (var l in m_Curves.Values)
                {
                    var fl = l as FastLine;
                    if(fl != null)
                    {
                        fl.DrawAllPoints = draw;
                    }
                }
            }

            m_DrawAllPoints = draw;
        }

        /// <summary>
        /// Only Line series, which are the curves created with a pointer size, accept this; others
        /// throw. It also makes the pointer visible.
        /// </summary>
        public void SetCurvePointerSize(int curveID, int pointerSize)
        {
            BaseLine line;
            m_Curves.TryGetValue(curveID, out line);

            if (line != null)
            {
                Steema.TeeChart.Styles.Line pline = line as Steema.TeeChart.Styles.Line;
                if (pline != null)
                {
                    pline.Pointer.HorizSize = pointerSize;
                    pline.Pointer.VertSize = pointerSize;
                    pline.Pointer.Visible = true;
                    UpdateYAxisLabels();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("curveID", "Curve has no Pointer");
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException("curveID", "Curve not found");
            }
        }

        /// <summary>
        /// Reports the horizontal pointer size; the setters keep both sizes equal.
        /// </summary>
        public void GetCurvePointerSize(int curveID, out int pointerSize)
        {
            BaseLine line;
            m_Curves.TryGetValue(curveID, out line);

            if (line != null)
            {
                Steema.TeeChart.Styles.Line pline = line as Steema.TeeChart.Styles.Line;
                if (pline != null)
                {
                    pointerSize = pline.Pointer.HorizSize;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("curveID", "Curve has no Pointer");
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException("curveID", "Curve not found");
            }
        }

        /// <summary>
        /// Only Line series accept this; other curves throw ArgumentOutOfRangeException.
        /// </summary>
        public void SetCurvePointerVisible(int curveID, bool pointerVisible)
        {
            BaseLine line;
            m_Curves.TryGetValue(curveID, out line);

            if (line != null)
            {
                Steema.TeeChart.Styles.Line pline = line as Steema.TeeChart.Styles.Line;
                if (pline != null)
                {
                    pline.Pointer.Visible = pointerVisible;
                    UpdateYAxisLabels();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("curveID", "Curve has no Pointer");
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException("curveID", "Curve not found");
            }

        }

        public void GetCurvePointerVisible(int curveID, out bool pointerVisible)
        {
            BaseLine line;
            m_Curves.TryGetValue(curveID, out line);

            if (line != null)
            {
                Steema.TeeChart.Styles.Line pline = line as Steema.TeeChart.Styles.Line;
                if (pline != null)
                {
                    pointerVisible = pline.Pointer.Visible;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("curveID", "Curve has no Pointer");
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException("curveID", "Curve not found");
            }
        }

        /// <summary>
        /// Starts a selection overlay at the press point and blocks zoom until the selection ends.
        /// </summary>
        public void OnStartTimeSelection(Point screen)
        {
            if (m_EnableTimeSelection)
            	{
            		m_TimeSelector = new TimeSelector(screen, this.tChart1.Chart);
            		this.AllowZoom(false);
            	}
		}
        
        /// <summary>
        /// Drags the open edge of the selection; it is ignored when no selection was started.
        /// </summary>
        public void OnTimeSelection(Point screen)
        {
            if (m_TimeSelector != null)
            {
                m_TimeSelector.Update(screen);
            }
        }
        
        /// <summary>
        /// Time selection is one-shot: the flag is cleared on release. The selected times are
        /// clamped into the visible x range, so a drag that starts left of the plot begins at the
        /// axis minimum. TimeSelection is raised, the overlay disposed, and zoom allowed again.
        /// </summary>
        public void OnEndTimeSelection(Point screen)
        {
            if (m_EnableTimeSelection)
            {
            	m_EnableTimeSelection = false;
            }
            if (m_TimeSelector != null)
            {
                double Xmin; 
                double Xmax;

            	double finalStartTime = m_TimeSelector.XStartValue;
           		double finalEndTime = m_TimeSelector.XEndValue;

                GetXScaleRange(out Xmin, out Xmax);
                // Stay within bounds
                if (finalStartTime < Xmin)
                {
                    finalStartTime = Xmin;
                }
                if (finalStartTime > Xmax)
                {
                    finalStartTime = Xmax;
                }

                if (finalEndTime < Xmin)
                {
                    finalEndTime = Xmin;
                }
                if (finalEndTime > Xmax)
                {
                    finalEndTime = Xmax;
                }


                OnTimeSelection(this, new TimeSelectionEventArgs(finalStartTime, finalEndTime));

                m_TimeSelector.Dispose();
            }
            this.AllowZoom(true);
        }

		/// <summary>
		/// Shifts the bottom axis by width pixels. Each limit is turned into a pixel position,
		/// moved, and turned back, so the span stays the same in pixels. Each vertical axis in
		/// m_Axes gets the same treatment with height. OnAxisPan per axis then ends follow mode or
		/// auto range and raises AxisScaleChanged.
		/// </summary>
		public void OnChartPanning(int width, int height)
		{
            
            Steema.TeeChart.Axis scaleX = this.TeeChart.Axes.Bottom;
			
  			scaleX.SetMinMax(scaleX.CalcPosPoint(scaleX.CalcXPosValue(scaleX.Minimum) + width), scaleX.CalcPosPoint(scaleX.CalcXPosValue(scaleX.Maximum) + width));
            PanEventArgs peb = new PanEventArgs(scaleX);
            OnAxisPan(this, peb);
            
  			// if there are multiple Y-axes
            if (TeeChart.Axes.Count > 1)
            {
                foreach (KeyValuePair<int, CustomAxis> kvp in m_Axes)
                {
                    if (kvp.Value.Horizontal == false)
                    {
                        Steema.TeeChart.Axis scaleY = kvp.Value;
                        scaleY.SetMinMax(scaleY.CalcPosPoint(scaleY.CalcYPosValue(scaleY.Minimum) + height), scaleY.CalcPosPoint(scaleY.CalcYPosValue(scaleY.Maximum) + height));
                        PanEventArgs pe = new PanEventArgs(scaleY);
                        OnAxisPan(this, pe);
                    }
                }
            }
            // The hand cursor stays on until OnEndChartPanning.
            m_axisCursor = CursorDirection.panning;
		}

		public void OnEndChartPanning()
		{
			// Lets UpdateCursor choose the cursor from the mouse position again.
			m_axisCursor = CursorDirection.normal;
		}
		
		public void AllowZoom(bool allow)
		{
			// Only sets a flag read at the next mouse down; a gesture already running is not
			// affected.
			m_AllowZoom = allow;
		}
		
		public void AllowPan(bool allow)
		{
			// Only sets a flag read at the next mouse down; a gesture already running is not
			// affected.
			m_AllowPan = allow;
		}

        /// <summary>
        /// Creates a color band on the bottom axis, drawn behind the series. Resizable bands report
        /// user drags through HandleSliceChanged as SliceChanged. IDs start at 1 and are not
        /// reissued.
        /// </summary>
        public int AddSlice(SliceProperties sliceProperties, bool enableResize)
        {
            CustomColorBand slice = new CustomColorBand(tChart1.Chart);
            slice.DrawBehind = true;
            slice.Axis = tChart1.Chart.Axes.Bottom;

            //Set the start and end of the slice
            slice.Start = sliceProperties.BeginTime;
            slice.End = sliceProperties.EndTime;

            if (enableResize)
            {
                slice.ResizeStart = true;
                slice.ResizeEnd = true;

                slice.ColorBandChanged += HandleSliceChanged;
            }

            //set the appearance
            slice.Color = sliceProperties.FillColor;
            slice.Transparency = sliceProperties.Transparency;
            slice.Brush.Style = sliceProperties.FillStyle;
            slice.Brush.Solid = sliceProperties.Solid;
		    slice.Pen.Width = sliceProperties.PenWidth;
            slice.Pen.Color = sliceProperties.PenColor;

            this.m_SliceNextID++;
            m_Slices.Add(m_SliceNextID, slice);
            return this.m_SliceNextID;
        }

        /// <summary>
        /// Removes the band from the chart's tools before disposing it, so the chart no longer
        /// draws a disposed object.
        /// </summary>
        public void RemoveSlice(int sliceID)
        {
            CustomColorBand slice;
            if(m_Slices.TryGetValue(sliceID, out slice))
            {
                m_Slices.Remove(sliceID);
                tChart1.Chart.Tools.Remove(slice);
                slice.Dispose();
            }
            else
            {
                throw new ArgumentOutOfRangeException("sliceID", "ConstLine not found");
            }
        }

        /// <summary>
        /// Builds a SliceProperties from the band's current state, which includes any resize done
        /// by the user.
        /// </summary>
        public void GetSliceInfo(int sliceID, out SliceProperties sliceProperties)
        {
            CustomColorBand slice;
            if(!m_Slices.TryGetValue(sliceID, out slice))
            {
                throw new ArgumentOutOfRangeException("sliceID", "Slice not found");
            }

            sliceProperties = new SliceProperties(slice.Start,
                                                  slice.End,
                                                  slice.Color,
                                                  slice.Pen.Color,
                                                  slice.Pen.Width,
                                                  slice.Brush.Style,
                                                  slice.Transparency);
        }

        /// <summary>
        /// Updates an existing band in place; unknown IDs throw.
        /// </summary>
        public void SetSliceInfo(int sliceID, SliceProperties sliceProperties)
        {
            CustomColorBand slice;
            if(!m_Slices.TryGetValue(sliceID, out slice))
            {
                throw new ArgumentOutOfRangeException("sliceID", "Slice not found");
            }

            // set appearance
            slice.Start = sliceProperties.BeginTime;
            slice.End = sliceProperties.EndTime;
            slice.Color = sliceProperties.FillColor;
            slice.Transparency = sliceProperties.Transparency;
            slice.Brush.Style = sliceProperties.FillStyle;
            slice.Pen.Width = sliceProperties.PenWidth;
            slice.Pen.Color = sliceProperties.PenColor;
        }

        // Called when a user drags a side of a slice on de chart
        private void HandleSliceChanged(object sender, ColorBandEventArgs e)
        {
            // The band is mapped back to its ID through the bidirectional map; a band not in the
            // map throws.
            CustomColorBand slice = sender as CustomColorBand;
            if (slice == null)
            {
                return;
            }

            int sliceID;
            if(!m_Slices.TryGetFirstKey(slice, out sliceID))
            {
                throw new ArgumentOutOfRangeException("e", "Slice not found");
            }
            OnSliceChanged(this, new SliceEventArgs(sliceID, e.beginTime, e.endTime));
        }

        /// <summary>
        /// The slice manager creates the slice for the curve; line is null when the ID is unknown,
        /// because TryGetValue leaves it unset. The slice is registered under the next curve-slice
        /// ID and styled through SetCurveSliceInfo. With HideCurveSliceWithCurve on, it is visible
        /// only if the curve is.
        /// </summary>
        public int AddCurveSlice(SliceProperties sliceProperties, int curveID)
        {
            BaseLine line;
            m_Curves.TryGetValue(curveID, out line);

            ICurveSlice fastSlice = m_CurveSliceMgr.CreateCurveSlice(this.tChart1, line);
            fastSlice.Start = sliceProperties.BeginTime;
            fastSlice.End = sliceProperties.EndTime;

            this.m_CurveSliceNextID++;
            m_CurveSlices.AddSliceToCurve(this.m_CurveSliceNextID, fastSlice, curveID);
                
            SetCurveSliceInfo(this.m_CurveSliceNextID, sliceProperties);

            // Visibility is set after registration. AddSliceToCurve has just cleared the merged
            // cache, which is rebuilt on its next read, so this change is still picked up.
            fastSlice.Visible = m_HideCurveSliceWithCurve ? (line != null) && line.Visible : true;
            return this.m_CurveSliceNextID;
        }

        public void RemoveCurveSlice(int sliceID)
        {
            // Removal also cleans up the slice and clears its curve's merged cache.
            if (!m_CurveSlices.RemoveSlice(sliceID))
            {
                throw new ArgumentOutOfRangeException("sliceID", "CurveSlice not found");
            }
        }

        public void GetCurveSliceInfo(int sliceID, out SliceProperties sliceProperties)
        {
            ICurveSlice fastSlice;
            if (!m_CurveSlices.TryGetValue(sliceID, out fastSlice))
            {
                throw new ArgumentOutOfRangeException("sliceID", "Slice not found");
            }
            // The slice itself produces its properties.
            sliceProperties = fastSlice.GetProperties();
        }

        /// <summary>
        /// A change in visibility alters the merged spans, so the owning curve's cache is cleared.
        /// </summary>
        public void SetCurveSliceVisible(int sliceID, bool visible)
        {
            ICurveSlice fastSlice;
            if (!m_CurveSlices.TryGetValue(sliceID, out fastSlice))
            {
                throw new ArgumentOutOfRangeException("sliceID", "Slice not found");
            }

            if (fastSlice.Visible == visible)
            {
                return;
            }
            fastSlice.Visible = visible;
            m_CurveSlices.InvalidateCache(fastSlice);
        }

        public void SetCurveSliceInfo(int sliceID, SliceProperties sliceProperties)
        {
            ICurveSlice fastSlice;
            if (!m_CurveSlices.TryGetValue(sliceID, out fastSlice))
            {
                throw new ArgumentOutOfRangeException("sliceID", "Slice not found");
            }

            // Restyles the slice without touching the merged cache.
            fastSlice.SetProperties(sliceProperties);
        }

        /// <summary>
        /// Adds a vertical line at time on the bottom axis. NoLimitDrag lets it be dragged past the
        /// axis limits, and a finished drag raises ConstLineChanged through HandleConstLineChanged.
        /// If time lies outside the visible range, the new line's pen is hidden at once.
        /// </summary>
        public int AddVerticalConstLine(double time, int width, Color color, string label, bool dragLineEnabled, bool drawBehind)
        {
            CustomColorLine tmpConstLine = new CustomColorLine(tChart1);
            tmpConstLine.Axis = tChart1.Chart.Axes.Bottom;

            tmpConstLine.DrawBehind = drawBehind;
            tmpConstLine.Value = time;
			tmpConstLine.Pen.Color = color;
			tmpConstLine.Pen.Width = width;

			tmpConstLine.AllowDrag = dragLineEnabled;
			tmpConstLine.NoLimitDrag = true;
			tmpConstLine.Label = label;
			
			
			++m_ConstLineNextID;
			
			tmpConstLine.EndDragLine += new ColorLineToolOnDragEventHandler(HandleConstLineChanged);
			m_ConstLines.Add(m_ConstLineNextID, tmpConstLine );
			CheckColorLinesVisible();
            return m_ConstLineNextID;
        }
        
        /// <summary>
        /// Returns the ID of the first curve slice whose start or end lies within hitTolerance
        /// pixels of pos.X, or, unless borderOnly is set, whose span contains it. Start and end may
        /// be in either order on screen. Example: with the default tolerance of 9, a slice edge at
        /// x=100 is hit for x from 91 to 109.
        /// </summary>
        protected int CheckCurveSliceHit(Point pos, bool borderOnly, int hitTolerance = 9)
        {
			if(m_CurveSlices == null || m_CurveSlices.Count == 0)
			{
				return INVALIDID;
			}
			
			Steema.TeeChart.Axis scaleX = TeeChart.Axes.Bottom;
            if(scaleX == null)
            {
            	return INVALIDID;
            }

            foreach(KeyValuePair<int, ICurveSlice> kvp in m_CurveSlices)
			{
				ICurveSlice slice = kvp.Value;
				if(slice == null)
				{
					continue;
				}
				
				int startPos = scaleX.CalcPosValue(slice.Start);
				if(Math.Abs(pos.X - startPos) <= hitTolerance)
				{
					return kvp.Key;
				}
				
				int endPos = scaleX.CalcPosValue(slice.End);
				if(Math.Abs(pos.X - endPos) <= hitTolerance)
				{
					return kvp.Key;
				}
				if(borderOnly == true)
				{
					continue;
				}

				if(startPos <= endPos)
				{
					if(startPos <= pos.X && pos.X <= endPos)
					{
						return kvp.Key;
					}
				}
				else
				{
					if(endPos <= pos.X && pos.X <= startPos)
					{
						return kvp.Key;
					}
				}				
			}
			return INVALIDID;
		}

        /// <summary>
        /// Same test for chart-wide bands, with a start tolerance of fewer than 3 pixels and an end
        /// tolerance of fewer than 2 pixels. Only the x coordinate is checked.
        /// </summary>
        protected int CheckSliceHit(Point pos, bool borderOnly)
        {
            if (m_Slices == null || m_Slices.Count == 0)
            {
                return INVALIDID;
            }

            Steema.TeeChart.Axis scaleX = TeeChart.Axes.Bottom;
            if (scaleX == null)
            {
                return INVALIDID;
            }

            foreach (KeyValuePair<int, CustomColorBand> kvp in m_Slices)
            {
                CustomColorBand slice = kvp.Value;
                if (slice != null)
                {

                	int startPos = scaleX.CalcPosValue(slice.Start);
                    if (Math.Abs(pos.X - startPos) < 3)
                    {
                        return kvp.Key;
                    }

                	int endPos = scaleX.CalcPosValue(slice.End);
                    if (Math.Abs(pos.X - endPos) < 2)
                    {
                        return kvp.Key;
                    }

                    if (!borderOnly)
                    {
	                    //the always operates from left to right. We need to do some math if the slice is right to left
	        			if (startPos <= endPos)
	                    {
	                        if ((startPos <= pos.X) && (pos.X <= endPos))
	                        {
	                            return kvp.Key;
	                        }
	                    }
	                    else
	                    {
	                        if ((endPos <= pos.X) && (pos.X <= startPos))
	                        {
	                            return kvp.Key;
	                        }
	                    }
                    }
                }
            }
            return INVALIDID;
        }
        /// <summary>
        /// Returns the ID of the first constant line within LINEHITMARGIN pixels of pos.X, or
        /// INVALIDID.
        /// </summary>
        protected int CheckColorLineHit(Point pos)
        {
            if (m_ConstLines == null || m_ConstLines.Count == 0)
            {
                return INVALIDID;
            }

            Steema.TeeChart.Axis scaleX = TeeChart.Axes.Bottom;
            if (scaleX == null)
            {
                return INVALIDID;
            }

            foreach (KeyValuePair<int, CustomColorLine> kvp in m_ConstLines)
            {
                ColorLine colorLine = kvp.Value;
                int position = scaleX.CalcPosValue(colorLine.Value);
                if (Math.Abs(pos.X - position) < LINEHITMARGIN)
                {
                    return kvp.Key;
                }
            }
            return INVALIDID;
        }

        /// <summary>
        /// Scooters with horizontal orientation mark an x value and are hit within 5 pixels
        /// horizontally. Vertical ones mark a value on their own axis and are hit within 5 pixels
        /// vertically.
        /// </summary>
        protected bool CheckScooterHit(Point pos)
        {
        	if (!this.ScooterVisible)
			{
				return false;
			}
						
			Steema.TeeChart.Axis scaleX = TeeChart.Axes.Bottom;
			if (scaleX == null)
			{
				return false;
			}

			foreach (var scooter in m_Scooters)
			{
				if (scooter.ScooterOrientation == AxisOrientation.Horizontal)
				{
					int position = scaleX.CalcPosValue(scooter.Value);
					if (Math.Abs(pos.X - position) < 6)
						return true;
				}
				else if (scooter.ScooterOrientation == AxisOrientation.Vertical)
				{
					int position = scooter.Axis.CalcPosValue(scooter.Value);
					if (Math.Abs(pos.Y - position) < 6)
						return true;
				}
			}
			return false;
        }

        /// <summary>
        /// Hides the pen of each color line outside the visible x range and shows the others.
        /// OnAxisScaleChanged calls it whenever the bottom axis range is reported as changed.
        /// </summary>
        private void CheckColorLinesVisible()
        {
            double minXvalue;
            double maxXvalue;
            GetXScaleRange(out minXvalue, out maxXvalue);

            foreach (ColorLine colorLine in m_ConstLines.Values)
            {
                CheckColorLineVisible(colorLine, minXvalue, maxXvalue);
            }
        }

        /// <summary>
        /// Bounds are inclusive: a line exactly on the axis minimum or maximum stays visible.
        /// </summary>
        private void CheckColorLineVisible(ColorLine line, double minValue, double maxValue)
        {
            if (line.Value < minValue || line.Value > maxValue)
            {
                line.Pen.Visible = false;
				return;
            }

            line.Pen.Visible = true;
		}

		/// <summary>
		/// Removes the line from the chart's tools before disposing it.
		/// </summary>
		public void RemoveVerticalConstLine(int constLineID)
		{
			CustomColorLine tmpConstLine;
			if (m_ConstLines.TryGetValue(constLineID, out tmpConstLine))
            {
                tChart1.Chart.Tools.Remove(tmpConstLine);
                m_ConstLines.Remove(constLineID);
                tmpConstLine.Dispose();
            }
            else
			{
				throw new ArgumentOutOfRangeException("constLineID", "ConstLine not found");
			}
		}

		/// <summary>
		/// Visible also decides whether UpdateColorLineLabels prints the line's label text.
		/// </summary>
		public void ShowVerticalConstLine(int constLineID, bool visible)
		{
			CustomColorLine tmpConstLine;
			if (!m_ConstLines.TryGetValue(constLineID, out tmpConstLine))
            {
				throw new ArgumentOutOfRangeException("constLineID", "ConstLine not found");
            }
            tmpConstLine.Visible = visible;
		}
		
		/// <summary>
		/// Pen visibility is not rechecked here; it is updated on the next x range change.
		/// </summary>
		public void MoveVerticalConstLine(int constLineID, double time)
		{
			CustomColorLine tmpConstLine;
			if (m_ConstLines.TryGetValue(constLineID, out tmpConstLine))
            {
				tmpConstLine.Value = time;
			}
			else
			{
				throw new ArgumentOutOfRangeException("constLineID", "ConstLine not found");
			}
		}

		// Called when a user drags a side of a slice on de chart
		private void HandleConstLineChanged(object sender)
		{
			// The line is mapped back to its ID, and listeners receive the value it was dropped
			// at.
			CustomColorLine constline = sender as CustomColorLine;
			if (constline == null)
			{
				return;
			}

			int constLineID;
			if(!m_ConstLines.TryGetFirstKey(constline, out constLineID))
            {
				throw new ArgumentOutOfRangeException("sender", "ConstLine not found");
            }
			OnConstLineChanged(this, new ConstLineEventArgs(constLineID, constline.Value));
			
		}
		
		#endregion ChartControlMethods

        #region Add Data and Time stuff

        /// <summary>
        /// Common path for all adds. Null collections and an empty x collection are ignored, and
        /// unequal counts throw. The first x value fixes the chart type: a DateTime means Trend and
        /// anything else means XYPlot, and mixing kinds throws. Setting the type on a None chart
        /// may rebuild all curves, which is why the series is looked up only afterwards.
        /// </summary>
        public void DataAddGeneric<T, U>(int curveID, ICollection<T> xValues, ICollection<U> yValues, bool startNewLine)
            where T : IConvertible
            where U : IConvertible
        {
            if(xValues == null ||
               yValues == null)
            {
                return;
            }

            if(xValues.Count != yValues.Count)
            {
                throw new ArgumentException("xValues and yValues should contain the same number of elements");
            }

            //get first element to determine whether curve is trend or xyplot and colorline type
            T first;
            using( IEnumerator<T> enumerator = xValues.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                {
                    //empty
                    return;
                }
                first = enumerator.Current;
            }

            switch(ChartDataType)
            {
                case ChartType.XYPlot:
                    if( first is DateTime ) //cannot add this trend data
                    {
                        throw new ArgumentException("Cannot add trend data to a chart that contains XY-plot data");
                    }
                    break;
                case ChartType.Trend:
                    if( !(first is DateTime) ) //cannot add this XYPlot data
                    {
                        throw new ArgumentException("Cannot add non-trend data to a chart that contains trend data");
                    }
                    break;
                case ChartType.None:
                default:
                    if(first is DateTime)
                    {
                        ChartDataType = ChartType.Trend;
                    }
                    else //XYPlot
                    {
                        ChartDataType = ChartType.XYPlot;
                    }
                    break;
            }

            // The dictionary indexer throws KeyNotFoundException for unknown IDs; the null check
            // only covers a stored null.
            BaseLine line = m_Curves[curveID];
            if(line == null)
            {
                throw new ApplicationException("Line object not present");
            }
           
            // The gap point reuses the first new x and y and is placed 1 ms before that x.
            if (startNewLine)
            {
                U firstY;
                using (IEnumerator<U> yEnumerator = yValues.GetEnumerator())
                {
                    yEnumerator.MoveNext();
                    firstY = yEnumerator.Current;
                }

                AppendEmptyPart(line, first, firstY);
            }

            AddDataRange(line, xValues, yValues);
        }

        /// <summary>
        /// Adds a curve of datetime and measurement values to the chart.
        /// Callable from outside the UI-thread
        /// </summary>
        /// <param name="curveID">id of the curve, retreived from CreateCurve</param>
        /// <param name="dateTimes">time axis</param>
        /// <param name="values">value axis</param>
        /// <param name="startNewLine">
        /// If true, places an empty space between the curve points before this function call
        /// and the first point at <paramref name="dateTimes"/>[0] and <paramref name="values"/>[0],
        /// visually representing a gap in the line.
        /// The parts are still connected in the ram model of the chart.</param>
        public void DateTimeAdd(int curveID, ICollection<DateTime> dateTimes, ICollection<Double> values, bool startNewLine)
        {
            // Thin typed entry point; the work is in DataAddGeneric.
            DataAddGeneric(curveID, dateTimes, values, startNewLine);
        }

        /// <summary>
        /// Adds a curve of datetime and measurement values to the chart.
        /// Callable from outside the UI-thread
        /// </summary>
        /// <param name="curveID">id of the curve, retreived from CreateCurve</param>
        /// <param name="dateTimes">time axis</param>
        /// <param name="values">value axis</param>
        /// <param name="startNewLine">
        /// If true, places an empty space between the curve points before this function call
        /// and the first point at <paramref name="dateTimes"/>[0] and <paramref name="values"/>[0],
        /// visually representing a gap in the line.
        /// The parts are still connected in the ram model of the chart.</param>
        public void DateTimeAdd(int curveID, ICollection<DateTime> dateTimes, ICollection<Single> values, bool startNewLine)
        {
            DataAddGeneric(curveID, dateTimes, values, startNewLine);
        }

        /// <summary>
        /// Adds a curve of datetime and measurement values to the chart.
        /// Callable from outside the UI-thread
        /// </summary>
        /// <param name="curveID">id of the curve, retreived from CreateCurve</param>
        /// <param name="dateTimes">time axis</param>
        /// <param name="values">value axis</param>
        /// <param name="startNewLine">
        /// If true, places an empty space between the curve points before this function call
        /// and the first point at <paramref name="dateTimes"/>[0] and <paramref name="values"/>[0],
        /// visually representing a gap in the line.
        /// The parts are still connected in the ram model of the chart.</param>
        public void DateTimeAdd(int curveID, ICollection<DateTime> dateTimes, ICollection<Int64> values, bool startNewLine)
        {
            DataAddGeneric(curveID, dateTimes, values, startNewLine);
        }

        /// <summary>
        /// Adds a curve of datetime and measurement values to the chart.
        /// Callable from outside the UI-thread
        /// </summary>
        /// <param name="curveID">id of the curve, retreived from CreateCurve</param>
        /// <param name="dateTimes">time axis</param>
        /// <param name="values">value axis</param>
        /// <param name="startNewLine">
        /// If true, places an empty space between the curve points before this function call
        /// and the first point at <paramref name="dateTimes"/>[0] and <paramref name="values"/>[0],
        /// visually representing a gap in the line.
        /// The parts are still connected in the ram model of the chart.</param>
        public void DateTimeAdd(int curveID, ICollection<DateTime> dateTimes, ICollection<Int32> values, bool startNewLine)
        {
            DataAddGeneric(curveID, dateTimes, values, startNewLine);
        }

        /// <summary>
        /// Adds a single curve data point of datetime and measurement value to the chart.
        /// Callable from outside the UI-thread
        /// </summary>
        /// <param name="curveID">id of the curve, retreived from CreateCurve</param>
        /// <param name="dateTime">time axis</param>
        /// <param name="value">value axis</param>
        /// <param name="startNewLine">
        /// If true, places an empty space between the last curve points before this function call
        /// and the <paramref name="dateTime"/> and <paramref name="value"/>,
        /// visually representing a gap in the line.
        /// The parts are still connected in the ram model of the chart.</param>
        public void DateTimeAdd(int curveID, DateTime dateTime, double value, bool startNewLine)
        {
            BaseLine line = m_Curves[curveID];
            if (line == null)
            {
                throw new ApplicationException("Line object not present");
            }

            // Drawing is suspended while the gap and the point are added, since each AddDataPoint
            // call refreshes axes and layout.
            BeginChanges();

            if (startNewLine)
            {
                AppendEmptyPart(line, dateTime, value);
            }

            AddDataPoint(line, dateTime, value, false);

            EndChanges();
        }

        /// <summary>
        /// Adds a null point 1 ms (MINNRTICKS ticks) before endEmpty, so the line breaks between
        /// the existing points and the next part. Nothing is added to an empty curve, since there
        /// is nothing to separate. Non-DateTime x values are read as OLE dates, and conversion
        /// failures are swallowed, leaving no gap.
        /// </summary>
        private void AppendEmptyPart<T, U>(BaseLine fastline, T endEmpty, U value)
            where T : IConvertible
            where U : IConvertible
        {
            if (fastline == null)
            {
                throw new ArgumentNullException("fastline", "Line element null");
            }

            if (fastline.XValues.Count == 0)
            {
                return;
            }

            try
            {
                var endDateTime = ToDateTime(endEmpty);
                DateTime emptyDateTime = new DateTime(endDateTime.Ticks - MINNRTICKS); //minus (tick per milliesecond)
                double emptyValue = ToDouble(value);
                AddDataPoint(fastline, emptyDateTime, emptyValue, true); //empty, so last parameter = true
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Gap markers, NaN and infinite values are stored as null points, which the DoNotPaint
        /// setting leaves unpainted. If the curve now exceeds NumberOfDataPoints, only the oldest
        /// point is deleted. Follow mode, auto range and axis layout are then refreshed for this
        /// single point.
        /// </summary>
        private void AddDataPoint(BaseLine anyline, DateTime dateTime, double value, bool empty)
        {
            //if empty needs to be saved, then pass NaN value
            //or check for a NaN value
            if (empty ||
                double.IsNaN(value) ||
                double.IsNegativeInfinity(value) ||
                double.IsPositiveInfinity(value))
            {
                anyline.Add(dateTime, (double?)null);
            }
            else
            {
                anyline.Add(dateTime, value);
            }

            if (anyline.XValues.Count > m_NumberOfDataPoints)
            {
                anyline.Delete(0);
            }

            UpdateAxis();
            UpdateLayOutMgr();
        }

        /// <summary>
        /// Marks each NaN or infinite element; the result is parallel to data.
        /// </summary>
        private static bool[] IsInfOrNan(double[] data)
        {
            bool[] retval = new bool[data.Length];
            for(int i = 0; i < data.Length; i++)
            {
                retval[i] = Double.IsNaN(data[i]) ||
                                         Double.NegativeInfinity == data[i] ||
                                         Double.PositiveInfinity == data[i];
            }
            return retval;
        }
        /// <summary>
        /// Float version of the check, for Single-typed collections.
        /// </summary>
        private static bool[] IsInfOrNan(float[] data)
        {
            bool[] retval = new bool[data.Length];
            for(int i = 0; i < data.Length; i++)
            {
                retval[i] = Single.IsNaN(data[i]) ||
                                         Single.NegativeInfinity == data[i] ||
                                         Single.PositiveInfinity == data[i];
            }
            return retval;
        }

        /// <summary>
        /// Returns the inclusive index runs in which x or y is NaN or infinite. Only double and
        /// float arrays are inspected, so DateTime or integer values never mark a run. Example: y
        /// [1, NaN, NaN, 4, ∞, 6] yields runs (1,2) and (4,4). An empty result means there are no
        /// special values.
        /// </summary>
        private static IList<AddDataInfoNan> SplitDataNaN<T, U>(T[] data1, U[] data2)
            where T : IConvertible
        {
            IList<AddDataInfoNan> resultSplit = new List<AddDataInfoNan>();
            if(data1.Length != data2.Length)
            {
                throw new ArgumentException("Data arrays must have the same length");
            }

            if(data1.Length == 0)
            {
                return resultSplit;
            }
            

            //try to convert the type of the data into double to test for inf and nan values
            bool[] binNaN1 = null;
            if(data1[0] is Double)
            {
                binNaN1 = IsInfOrNan(data1 as double[]);
            }
            else if(data1[0] is Single)
            {
                binNaN1 = IsInfOrNan(data1 as float[]);
            }

            bool[] binNaN2 = null;
            if(data2[0] is Double)
            {
                binNaN2 = IsInfOrNan(data2 as double[]);
            }
            else if(data2[0] is Single)
            {
                binNaN2 = IsInfOrNan(data2 as float[]);
            }


            if(binNaN1 != null || binNaN2 != null)
            {
                //first combine both nan conditions
                bool inSpace = false;
                int start = 0;

                // When both arrays were inspected, binNaN1 is overwritten with the OR of both
                // flags.
                if(binNaN1 != null && binNaN2 != null)
                {
                    for (int i = 0; i < binNaN1.Length; i++)
                    {
                        //merge the nan conditions
                        binNaN1[i] = binNaN1[i] || binNaN2[i];
                    }   
                }
                else if(binNaN1 == null)
                {
                    binNaN1 = binNaN2;
                }

                //then build the split indices
                for (int i = 0; i < binNaN1.Length; i++)
                {
                    if (binNaN1[i])
                    {
                        if (inSpace == false)
                        {
                            inSpace = true;
                            start = i;
                        }
                    }
                    else if (inSpace == true)
                    {
                        resultSplit.Add(new AddDataInfoNan(start, i - 1));
                        inSpace = false;
                    }
                }

                if (inSpace == true)
                {
                    resultSplit.Add(new AddDataInfoNan(start, data1.Length - 1));
                }
            }
            
            return resultSplit;
        }

        /// <summary>
        /// Copies the collections to arrays, then adds the parts between special-value runs; each
        /// part but the first is preceded by a gap point 1 ms before its first x. Example with 6
        /// points and runs (1,2) and (4,4): index 0 is added, then a gap and index 3, then a gap
        /// and index 5. The special values themselves are never stored. Axes and layout are
        /// refreshed once, inside BeginChanges and EndChanges, with EndChanges in the finally
        /// block.
        /// </summary>
        private void AddDataRange<T, U>(BaseLine fastline, ICollection<T> xValues, ICollection<U> yValues)
            where T : IConvertible
            where U : IConvertible
        {
            if (!PreCheckAddDataRange(fastline, xValues, yValues))
                return;

            T[] xValuesArr = new T[xValues.Count];
            U[] yValuesArr = new U[yValues.Count];

            yValues.CopyTo(yValuesArr, 0);
            xValues.CopyTo(xValuesArr, 0);

            BeginChanges();
            try
            {
                // Check the list of values for "NaN", "NegativeInfinity" and "PositiveInfinity"
                var indexes = SplitDataNaN(xValuesArr, yValuesArr);

                // Add data when no "unusual" values are found
                if (indexes.Count == 0)
                {
                    // Bulk add of all points in one call when nothing needs splitting.
                    fastline.Add(xValuesArr, yValuesArr, true);
                    UpdateAxis();
                    UpdateLayOutMgr();
                }
                else
                {
                    // process data BEFORE first special value
                    for(int i = 0; i < indexes.Count; i++)
                    {
                        if (i == 0)
                        {
                            // The first part is added without a leading gap. A run starting at
                            // index 0 leaves it empty, and nothing is added.
                            int LengthNewArr = indexes[i].Start;
                            if (LengthNewArr > 0)
                            {
                                //Create new arrays to store the values of the current part
                                U[] yPart = new U[LengthNewArr];
                                Array.Copy(yValuesArr, 0, yPart, 0, LengthNewArr);

                                T[] xPart = new T[LengthNewArr];
                                Array.Copy(xValuesArr, 0, xPart, 0, LengthNewArr);

                                fastline.Add(xPart, yPart, true);
                            }
                        }
                        else
                        {
                            //process data BETWEEN special values
                            int LengthNewArr = indexes[i].Start - indexes[i - 1].End - 1;

                            //Create new arrays to store the values of the current part
                            U[] yPart = new U[LengthNewArr];
                            // This part spans the points strictly between the previous run and
                            // this one; runs (1,2) and (4,4) give 4 - 2 - 1 = 1 point starting at
                            // index 3. Runs are maximal, so two runs always have at least one
                            // valid point between them and xPart[0] exists.
                            Array.Copy(yValuesArr, indexes[i-1].End + 1, yPart, 0, LengthNewArr);

                            T[] xPart = new T[LengthNewArr];
                            Array.Copy(xValuesArr, indexes[i-1].End + 1, xPart, 0, LengthNewArr);

                            AppendEmptyPart(fastline, xPart[0], yPart[0]);

                            fastline.Add(xPart, yPart, true);
                        }
                    }

                    // process data AFTER last special value
                    if (indexes[indexes.Count - 1].End < (yValuesArr.Length - 1))
                    {
                        //Start calculating at the end of the previous inf or nan
                        int LengthNewArr = yValuesArr.Length - 1 - indexes[indexes.Count - 1].End;

                        //Create new arrays to store the values of the current part
                        U[] yPart = new U[LengthNewArr];
                        // Everything after the last run, Length - 1 - End points long; with 6
                        // points and a last run ending at 4, that is 1 point at index 5.
                        Array.Copy(yValuesArr, indexes[indexes.Count - 1].End + 1, yPart, 0, LengthNewArr);

                        T[] xPart = new T[LengthNewArr];
                        Array.Copy(xValuesArr, indexes[indexes.Count - 1].End + 1, xPart, 0, LengthNewArr);

                        AppendEmptyPart(fastline, xPart[0], yPart[0]);

                        fastline.Add(xPart, yPart, true);
                    }

                    UpdateAxis();
                    UpdateLayOutMgr();
                }
            }
            finally
            {
                EndChanges();
                
            }
        }

        private bool PreCheckAddDataRange<T, U>(BaseLine fastline, ICollection<T> xValues, ICollection<U> yValues)
        {
            // Both null means there is nothing to add; exactly one null throws.
            if (xValues == null && yValues == null)
                return false;

            if (xValues == null || yValues == null)
                throw new ArgumentNullException(xValues == null ? "xValues" : "yValues",
                    "Either both or none of the parameters xValues and yValues should be null");

            if(xValues.Count != yValues.Count)
            {
                throw new ArgumentException("xValues and yValues should be collections of the same size");
            }

            //Remove old points if new points would make the draw area to big
            if ((fastline.XValues.Count + yValues.Count) > m_NumberOfDataPoints)
            {
                // Deletes just enough of the oldest points for the curve to end at
                // NumberOfDataPoints: with 90 stored, 20 incoming and a limit of 100, the first 10
                // go. The deletion is capped at the stored count, so a batch larger than the limit
                // clears the curve and is then added whole.
                int IndOffset = ((fastline.XValues.Count + yValues.Count) - m_NumberOfDataPoints);

                if (IndOffset > fastline.XValues.Count)
                {
                    IndOffset = fastline.XValues.Count;
                }

                // Deleting through the series lets a FasterLine keep its gap list in step.
                fastline.Delete(0, IndOffset);
            }

            return true;
        }

        /// <summary>
        /// Internal function to update the legend information
        /// Do not execute this when UpdateLayOutMgr runs. This would cause a Loop
        /// </summary>
        private void UpdateLegend()
        {
            // Writes the implicit scooter's reading into each legend value label. The label is
            // empty when the scooter has no position, and reads 'No data' when its x lies outside
            // the data extent or GetYValue returns NaN. Otherwise it shows the value GetYValue
            // picks, formatted with the axis's decimals plus two. Does nothing while the legend is
            // hidden or the implicit scooter is off, and swallows exceptions.
            if (!LegendVisible)
            {
                return;
            }
            //stop if the scooter is disabled
            if ((m_ImplicitScooter == null)
                || !m_ImplicitScooter.Active)
            {
                return;
            }

            try
            {
                foreach (int curveKey in m_Curves.Keys)
                {
                    //if the scooter is NOT active, call the update value with no value so we can display ""
                    if (!m_ImplicitScooter.Value.HasValue)
                    {
                        UpdateValues(curveKey, "");
                        continue;
                    }

                    BaseLine curve;
                    m_Curves.TryGetValue(curveKey, out curve);

                    string result = "No data";
                    double valueX = m_ImplicitScooter.Value.Value;
                    bool outsideChart = false;

                    //check to see if the  x position of the scooter is located inside the chart
                    double minXvalue;
                    double maxXvalue;
                    // GetXScaleDataRange also switches the bottom axis's Automatic off, once per
                    // curve here.
                    GetXScaleDataRange(out minXvalue, out maxXvalue);
                    if ((valueX > maxXvalue) || (valueX < minXvalue))
                    {
                        outsideChart = true;
                    }

                    if (curve != null)
                    {
                        double value = GetYValue(valueX, curve.XValues, curve.YValues);
                        int axisKey = GetAxisKey(curve.GetVertAxis);

                        if (axisKey != INVALIDID)
                        {
                            if (Double.IsNaN(value) || outsideChart)
                            {
                                result = "No data";
                            }
                            else
                            {
                                // Curves whose axis maps to INVALIDID keep the 'No data' text.
                                result = value.ToString(CalculateDecimal(axisKey, GetDecimal(axisKey) + 2));
                            }
                        }
                    }
                    UpdateValues(curveKey, result);
                }
            }
            catch
            { }
        }

        #endregion AddMethods
        #region panel legend methods
        /// <summary>
        /// Maps the clicked button's panel to its curve through the panel's index in the legend.
        /// Subscribers to CurveColorPickerClicked may cancel. If not cancelled and the picker is
        /// enabled, the dialog opens on the current color, and an OK result recolors both the
        /// button and the curve.
        /// </summary>
        void colorPicker_Click(Object sender, EventArgs e)
        {
            var colorPickerButton = sender as Button;
            if(colorPickerButton == null)
            {
                return;
            }
            
            int legendIndex = this.flowLayoutPanelLegend.Controls.IndexOf(colorPickerButton.Parent);
            if(legendIndex < 0 || legendIndex >= m_OrderedCurveIDs.Count)
            {
                return;
            }


            int curveID = m_OrderedCurveIDs[legendIndex];

            //provide a possibility to cancel color changing by means of an event
            CurveColorPickerClickedEventArgs clickEvt = new CurveColorPickerClickedEventArgs(curveID);
            OnCurveColorPickerClicked(this, clickEvt);
            if (!clickEvt.Cancel && this.EnableColorPicker) //when the user can call the color picker and is allowed to change the curve color
            {
                colorDialog.Color = colorPickerButton.BackColor;
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    colorPickerButton.FlatAppearance.MouseDownBackColor = colorPickerButton.BackColor = colorDialog.Color;
                    this.SetCurveColor(curveID, colorDialog.Color);
                }
            }
        }

        /// <summary>
        /// Updates teh color of the color button of a curve in the legend box
        /// </summary>
        /// <param name="curveID">the key of the curve in the chart</param>
        /// <param name="value">the color to update the color button to</param>
        private void UpdateLegendColor(int curveID, Color value)
        {
            // Panel children are, by construction in GetDefaultPanel: 0 checkbox, 1 color button,
            // 2 name label, 3 value label. Every lookup by index here and below relies on that
            // order.
            int index = m_OrderedCurveIDs.IndexOf(curveID);
	        Button colorPicker = (this.flowLayoutPanelLegend.Controls[index].Controls[1]) as Button;
            colorPicker.FlatAppearance.MouseDownBackColor = colorPicker.BackColor = value;
        }

        private void UpdateLegendVisibility(int curveID, bool visible)
        {
            // Setting Checked to the value already shown raises no CheckedChanged, so this does
            // not loop back into SetCurveVisible.
            int index = m_OrderedCurveIDs.IndexOf(curveID);
            CheckBox cb = (this.flowLayoutPanelLegend.Controls[index].Controls[0]) as CheckBox;
            cb.Checked = visible;
        }
        
        internal void UpdateValues(int curveID, string value)
		{
            // Writes into the value label, child 3 of the curve's panel.
            int index = m_OrderedCurveIDs.IndexOf(curveID);
            this.flowLayoutPanelLegend.Controls[index].Controls[3].Text = value;
		}
        
        /// <summary>
        /// after adding a curve to the chart and filling up the legendbox struct with data, 
        /// create the actual box with the curve info
        /// </summary>
        /// <param name="curveID">the object key the curve was added with</param>
        internal void CreateLegendBox(int curveID)
        {
            // Builds and fills a panel for the curve and appends it, with its ID, at the end of
            // both parallel lists, so the legend order is the order of creation. UpdateLegendBox
            // then lays the legend out again.
            var panel = GetDefaultPanel();
            panel.MouseClick += FlowLayoutPanel_Click;

            SetPanel(panel, curveID);
            int index = m_Panels.Count;
            m_Panels.Insert(index, panel);
            m_OrderedCurveIDs.Insert(index, curveID);
            UpdateLegendBox();
        }

        /// <summary>
        /// Unhooks and disposes the panel's children and drops the panel and ID at the same index.
        /// An unknown curve only triggers a new layout.
        /// </summary>
        internal void RemoveLegendBox(int curveID)
        {
            if (m_OrderedCurveIDs.Contains(curveID))
            {
                int index = m_OrderedCurveIDs.IndexOf(curveID);
                var panel = m_Panels[index];
                panel.MouseClick -= FlowLayoutPanel_Click;
                foreach (Control control in panel.Controls)
                {
                    var checkbox = control as CheckBox;
                    if (checkbox != null)
                    {
                        checkbox.CheckedChanged -= legendCheckBox_CheckedChanged;
                    }
                    else
                    {
                        var label = control as Label;
                        if (label != null)
                        {
                            label.MouseClick -= FlowLayoutLabel_Click;
                        }
                    }
                    control.Dispose();
                }
                m_Panels.RemoveAt(index);
                m_OrderedCurveIDs.RemoveAt(index);
            }
            UpdateLegendBox();
        }

        /// <summary>
        /// Applies label sizing first, then rebuilds the legend controls and splitter position.
        /// </summary>
        internal void UpdateLegendBox()
        {
            SetupPanelsWidthInCorrelationWithMaxTagLength();
            RefillPanels();
        }

        /// <summary>
        /// Changes a name already in the legendbox, using a newly provided name and tooltip text
        /// </summary>
        /// <param name="curveID">the key of the curve name to change</param>
        /// <param name="newName">the new name to be shown in the box</param>
        /// <param name="toolTipText">the tooltip to be shown when hovering over the name box</param>
        public void UpdateNameInLegend(int curveID, string newName, string toolTipText = "")
        {
            // An empty tooltip leaves the previous tooltip in place.
            if (!m_OrderedCurveIDs.Contains(curveID))
            {
                return;
            }
            int index = m_OrderedCurveIDs.IndexOf(curveID);
            Control tmpControl = m_Panels[index].Controls[2];
            tmpControl.Text = newName;
            if(!String.IsNullOrEmpty(toolTipText))
            {
                m_ToolTip.SetToolTip(tmpControl, toolTipText);
            }
            SetupPanelsWidthInCorrelationWithMaxTagLength();
        }

        /// <summary>
        /// Runs only on the UI thread; called from another thread it returns without doing
        /// anything. Sets padding and auto-size on the name and value labels of every panel.
        /// </summary>
        private void SetupPanelsWidthInCorrelationWithMaxTagLength()
        {
            if (this.InvokeRequired)
            {
                return;
            }
            foreach (var panel in m_Panels)
            {
                Control nameLabel = panel.Controls[ 2];
                Control valueLabel = panel.Controls[ 3];
                // set control parameters
                nameLabel.Padding = new Padding(0,0,LEGENDLINE,0);
                nameLabel.AutoSize = true;
                valueLabel.Padding = new Padding(5,0,5,0);
                valueLabel.AutoSize = true;
                panel.AutoSize = true;
            }
        }
        #region Event Handlers for Legend Interaction
        /// <summary>
        /// The curve ID comes from the name label's Tag, set in SetPanel. An ID no longer in
        /// m_Curves is reported as INVALIDID. The click point is converted to screen coordinates
        /// for LegendClicked.
        /// </summary>
        private void FlowLayoutPanel_Click(Object sender, MouseEventArgs e)
        {
            FlowLayoutPanel fp = sender as FlowLayoutPanel;
            if(fp != null)
            {
                Label l = (Label)fp.Controls[2];
                int id = INVALIDID;
                int lId;
                if(Int32.TryParse(l.Tag.ToString(), out lId) && lId > -1 && m_Curves.Keys.Contains(lId))
                {
                    id = lId;
                }
                Point buttonPos = fp.PointToScreen(e.Location);
                LegendEventArgs ev = new LegendEventArgs(e.Button, e.Clicks, buttonPos.X, buttonPos.Y, e.Delta, id);

                HandleLegendClicked(this, ev);
            }
        }

        /// <summary>
        /// Same reporting as a click on the panel, for clicks that land on the name label itself.
        /// </summary>
        private void FlowLayoutLabel_Click(Object sender, MouseEventArgs e)
        {
            Label l = sender as Label;
            if(l != null)
            {
                int id = INVALIDID;
                int lId;
                if(Int32.TryParse(l.Tag.ToString(), out lId) && lId > -1 && m_Curves.Keys.Contains(lId))
                {
                    id = lId;
                }
                Point buttonPos = l.PointToScreen(e.Location);
                LegendEventArgs ev = new LegendEventArgs(e.Button, e.Clicks, buttonPos.X, buttonPos.Y, e.Delta, id);

                HandleLegendClicked(this, ev);
            }
        }
        /// <summary>
        /// SetCurveVisible writes the same state back into this checkbox, which raises no second
        /// CheckedChanged.
        /// </summary>
        private void legendCheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if(cb == null)
            {
                return;
            }
            int legendIndex = this.flowLayoutPanelLegend.Controls.IndexOf(cb.Parent);
            if (legendIndex < 0 || legendIndex >= m_OrderedCurveIDs.Count)
            {
                return;
            }
            
            int curveID = m_OrderedCurveIDs[legendIndex];
            SetCurveVisible(curveID, cb.Checked);
        }

        #endregion
        /// <summary>
        /// Sets all the components of a panel according to the information in the chart data 
        /// Does not call UpdateLayOutMgr()
        /// </summary>
        /// <param name="flowpanel">the panel to be filled</param>
        /// <param name="curveID">the identifier of the curve</param>
        private void SetPanel(FlowLayoutPanel flowpanel, int curveID)
        {
            // Fills the controls of a panel built by GetDefaultPanel and hooks its checkbox and
            // name label. Unknown curves leave the panel blank.
            BaseLine curve;
            m_Curves.TryGetValue(curveID, out curve);
            if(curve == null)
            {
                return;
            }
            String curveName = GetCurveName(curveID);
            Color buttonColor;
            GetCurveColor(curveID, out buttonColor);
            
                CheckBox visibleCB = (CheckBox)(flowpanel.Controls[0]);
                visibleCB.Checked = curve.Visible;
                visibleCB.CheckedChanged += legendCheckBox_CheckedChanged;
                
                Button colorPicker = (Button)(flowpanel.Controls[1]);
                colorPicker.FlatAppearance.MouseDownBackColor = colorPicker.BackColor = buttonColor;
                
                Label nameLabel = (Label)(flowpanel.Controls[2]);
                nameLabel.MouseClick += FlowLayoutLabel_Click;
                nameLabel.Text = curveName;
                m_ToolTip.SetToolTip(nameLabel, curve.Tag.ToString());
                // The ID stored here is read back by the click handlers.
                nameLabel.Tag = curveID;
                
                // The value label gets a fixed size of 80 by 14, replacing the auto-size set in
                // GetDefaultPanel.
                Label value = ((Label)(flowpanel.Controls[3]));
                value.AutoSize = false;
                value.Width = 80;
                value.Height = 14;
        }

        /// <summary>
        /// Creates the default visibility checkbox of a legend panel
        /// </summary>
        /// <returns>default checkbox</returns>
        private CheckBox GetDefaultCheckBox()
        {
            // Sized with c_CloseToAxisSensForScooter, 15 pixels square. It is hidden when
            // EnableVisibilityCheckbox is off, but it stays in the panel so the child indices do
            // not shift.
            var result = new CheckBox 
            {
                        Anchor = AnchorStyles.None, CheckAlign = ContentAlignment.MiddleLeft, 
                        Size = new Size(c_CloseToAxisSensForScooter, c_CloseToAxisSensForScooter),
                        AutoSize = false, Margin = new Padding(2), Padding = new Padding(2),
                        Appearance = Appearance.Normal,
            };
            if(!EnableVisibilityCheckbox)
            {
                result.Visible = false;
            }
            return result;
        }

        private Button GetDefaultColorBox()
        {
            // A flat button that shows the curve color and opens the color dialog on click.
            var result = new Button
            {
                        FlatStyle = FlatStyle.Flat, FlatAppearance = {BorderSize = 0}, Size = new Size(25, 5), 
                        Anchor = AnchorStyles.None
            };
            result.Click += colorPicker_Click;
            return result;
        }

        private Label GetDefaultLabel()
        {
            // Centred small label used for both the curve name and the value.
            return new Label 
            {
                      Anchor = AnchorStyles.None, TextAlign = ContentAlignment.MiddleCenter,
                      Font = new Font("Arial", 8.25f),
            };
        }

        /// <summary>
        /// Creates a default panel that fits the normal legendbox layout
        /// </summary>
        /// <returns>default panel</returns>
        private FlowLayoutPanel GetDefaultPanel()
        {
            // Children are added in the fixed order that the index-based lookups rely on:
            // checkbox, color button, name label, value label. Layout is suspended during setup to
            // avoid flicker.
            var result = new FlowLayoutPanel();
            result.SuspendLayout(); //do not update graphics in beween; flickers a lot
            result.FlowDirection = FlowDirection.LeftToRight;
            result.WrapContents = false;
            result.Margin = new Padding(0);
            result.Padding = new Padding(2);
            result.BorderStyle = BorderStyle.FixedSingle;
            result.BackColor = Color.White;
            result.AutoSizeMode = AutoSizeMode.GrowOnly;
            result.Width = 150;
            result.Height = 5;
            result.AutoSize = true;
            
            var visible = GetDefaultCheckBox();
            result.Controls.Add(visible);
            
            var colorPicker = GetDefaultColorBox();
            result.Controls.Add(colorPicker);
            
            var nameLabel = GetDefaultLabel();
            result.Controls.Add(nameLabel);
            nameLabel.Size = new Size(5, 5);
            nameLabel.AutoSize = true;

            var value = GetDefaultLabel();
            value.Size = new Size(5, 5);
            value.AutoSize = true;
            value.Width = 200;
            value.TextAlign = ContentAlignment.MiddleLeft;
            result.Controls.Add(value);
            result.ResumeLayout();
            return result;
        }

        /// <summary>
        /// Replaces the legend's controls with m_Panels in order and sizes the split so the legend
        /// shows up to three rows of about 25 pixels. Rows = ceil(panels / floor(legend width /
        /// first panel width)); 7 panels of 150 pixels in a 962-pixel legend fit 6 per row, giving
        /// 2 rows, so the splitter goes to the height minus 55. Four or more rows get a 75-pixel
        /// band with scrolling. The splitter moves only when the row count changes.
        /// </summary>
        private void RefillPanels()
        {
            flowLayoutPanelLegend.SuspendLayout(); //flicker-free
            flowLayoutPanelLegend.Controls.Clear();
            flowLayoutPanelLegend.Controls.AddRange(m_Panels.ToArray());

            if(m_Panels.Count > 0)
            {
                //calculate the rows in a potential FlowLayOutPanel by dividing the required 
                //width by the available width
                int rows = (int)Math.Ceiling( 
                        ((double)m_Panels.Count)/ 
                        (Math.Floor((double)flowLayoutPanelLegend.Width / (double)m_Panels[0].Width)));
                if(rows != lastRows)
                {
                    if(rows <= 3)
                    {
                        int distance = this.splitContainerChart.Height - (rows * 25) - 5;
                        if(distance > 0)
                        {
                            this.splitContainerChart.SplitterDistance = distance;
                        }
                        
                        //if there is still a scroll hover the flp must fit in! eliminate the hack
                        if(splitContainerChart.VerticalScroll.Enabled)
                        {
                            splitContainerChart.VerticalScroll.Enabled = false;
                        }
                    }
                    else
                    {
                        //get some space for the plot panel by distancing the splitter
                        int distance = this.splitContainerChart.Height - 75 - 5;
                        if(distance > 0)
                        {
                            this.splitContainerChart.SplitterDistance = distance;
                        }
                        //if not enough room, set a scrollbar and no dynamic splitting
                        if(!splitContainerChart.VerticalScroll.Enabled)
                        {
                            splitContainerChart.VerticalScroll.Enabled = true;
                        }
                    }
                    lastRows = rows;
                }
            }
            flowLayoutPanelLegend.ResumeLayout(); //flicker-free
        }
        #endregion legend methods
        #region boundaryland
       
        /// <summary>
        /// Index of x in the sorted value list, as BinSearch.FindRange reports it in First.
        /// </summary>
        private static int FindValue(double x, ValueList values)
        {
            ICompareSingle srcX = new ValueCompare(x);
            IndexRange xRange = BinSearch.FindRange(values, srcX);

            return xRange.First;
        }

        /// <summary>
        /// Index range of values from minX to maxX, ending at First plus Count of the high search.
        /// A reversed range yields Count -1, so loops over it do not run.
        /// </summary>
        private static IndexRange FindRange(double minX, double maxX, ValueList values)
        {
            ICompareSingle srcLoX = new ValueCompare(minX);
            IndexRange xLoRange = BinSearch.FindRange(values, srcLoX);

            if(maxX < minX)
            {
                return new IndexRange {First = xLoRange.First, Count = -1};
            }
            
            ICompareSingle srcHiX = new ValueCompare(maxX);
            IndexRange xHiRange = BinSearch.FindRange(values, srcHiX);

            return new IndexRange{First = xLoRange.First, Count = (xHiRange.First + xHiRange.Count) - xLoRange.First};
        }

        

        /// <summary>
        /// Looks up xValue with BinSearch and returns the y value at the index just before the
        /// range's First. NaN comes back when that index would be negative or the curve is empty.
        /// </summary>
        public static double GetYValue(double xValue, ValueList xValues, ValueList yValues)
        {
            if (xValues.Count > 0)
            {   
                // Search X-position
                ICompareSingle src = new ValueCompare(xValue);
                IndexRange indRange = BinSearch.FindRange(xValues, src);

                // Value above
                int prevIndex = indRange.First - 1;
                if (prevIndex < 0)
                {    // no value found
                    return Double.NaN; 
                }

                return yValues[prevIndex];
            }
            return Double.NaN;
        }
		#endregion boundaryland
		
        #region timestuff
        
        

		/// <summary>
		/// Rewrites each bottom-axis label of a trend chart. The label text is parsed back into a
		/// time, shifted by m_TimeZone and reformatted in a unit that depends on the visible span,
		/// and the matching unit caption is stored in m_TimeText. A label that does not parse
		/// leaves labelTime at DateTime.MinValue.
		/// </summary>
		private void tChart1_GetAxisLabel(object sender, GetAxisLabelEventArgs e)
		{

            //Substitute the timelabels with times
            Steema.TeeChart.Axis axis = sender as Steema.TeeChart.Axis;

            if (axis == null)
            {
                return;
            }

            //Only do this for the bottom axis
            if (!axis.Equals(tChart1.Axes.Bottom))
            {
                return;
            }

            // Don't do this if we use an XYPlot
            if (this.ChartDataType == ChartType.XYPlot)
            {
                return;
            }

            //Get the minimum and maximum
            DateTime XMinimum;
            DateTime XMaximum;
            GetXScaleRange(out XMinimum, out XMaximum);

            TimeSpan dt = XMaximum.Subtract(XMinimum);

            //Convert the Seriesvalues to datetimes and add the offset.
            DateTime labelTime;
            DateTimeFormatInfo currentDateTimeFormat = DateTimeFormatInfo.CurrentInfo;
            NumberFormatInfo currentNumberFormat = NumberFormatInfo.CurrentInfo;
            // The pattern mirrors DEFAULTTIMEFORMAT with the current culture's date and time
            // separators inserted literally; the dot before the milliseconds is a literal in both.
            // This lets label text in that layout be parsed back with the invariant culture.
            String culturespecificSortableDateTimeFormat =
                String.Format("yyyy{0}MM{0}dd HH{1}mm{1}ss.fff",
                              currentDateTimeFormat.DateSeparator,
                              currentDateTimeFormat.TimeSeparator);

            DateTime.TryParseExact(e.LabelText, culturespecificSortableDateTimeFormat, System.Globalization.CultureInfo.InvariantCulture,
                                         DateTimeStyles.None, out labelTime);

            labelTime = m_TimeZone.ToLocalTime(labelTime);
            // Relative mode picks the smallest unit in which the span stays within 24 units. A
            // 10-minute span gives 600 / 24 = 25 > 1 for seconds but 10 / 24 ≤ 1 for minutes, so
            // the labels are minute-based.
            const int timeLabelCount = 24;

            //Relative time labels
            if (m_RelativeTimeLabels == true)
            {
                string sign = string.Empty;
                TimeSpan xMinRel = XMinimum.Subtract(m_RelativeStartTime);
                TimeSpan xMaxRel = XMaximum.Subtract(m_RelativeStartTime);
                TimeSpan labelTimeRel = labelTime.Subtract(m_RelativeStartTime);

                if(labelTimeRel < TimeSpan.Zero)
                {
                    sign = "-";
                    labelTimeRel = -labelTimeRel;
                }

                if (dt.TotalSeconds / timeLabelCount <= 1)
                {
                    //Show the time in seconds and milliseconds between the labels
                    double sec = labelTimeRel.Seconds + (labelTimeRel.TotalSeconds - Math.Truncate(labelTimeRel.TotalSeconds));
                    e.LabelText = sign + sec.ToString("0.000");
                    m_TimeText = string.Format("Time (sec{0}msec)", currentNumberFormat.NumberDecimalSeparator);
                }
                else if (dt.TotalMinutes / timeLabelCount <= 1)
                {
                    // If both ends fall in the same whole relative minute, seconds alone are
                    // enough; otherwise minutes and seconds are shown.
                    if (Math.Truncate(xMinRel.TotalMinutes) == Math.Truncate(xMaxRel.TotalMinutes))
                    {
                        e.LabelText = sign + labelTimeRel.Seconds.ToString();
                        m_TimeText = "Time (sec)";
                    }
                    else
                    {
                        e.LabelText = sign + labelTimeRel.Minutes.ToString() + ":" + labelTimeRel.Seconds.ToString("00");
                        m_TimeText = string.Format("Time (min{0}sec)", currentDateTimeFormat.TimeSeparator);
                    }
                }
                else if (dt.TotalHours / timeLabelCount <= 1)
                {
                    // Same choice one level up: minutes alone within one relative hour, hours and
                    // minutes otherwise.
                    if (Math.Truncate(xMinRel.TotalHours) == Math.Truncate(xMaxRel.TotalHours))
                    {
                        e.LabelText = sign + labelTimeRel.Minutes.ToString("00");
                        m_TimeText = "Time (min)";
                    }
                    else
                    {
                        e.LabelText = sign + labelTimeRel.Hours.ToString() + ":" + labelTimeRel.Minutes.ToString("00");
                        m_TimeText = string.Format("Time (hour{0}min)", currentDateTimeFormat.TimeSeparator);
                    }
                }
                else if (dt.TotalDays / timeLabelCount <= 1)
                {
                    // Hours alone within one relative day; days and hours otherwise.
                    if (Math.Truncate(xMinRel.TotalDays) == Math.Truncate(xMaxRel.TotalDays))
                    {
                        e.LabelText = sign + labelTimeRel.Hours.ToString();
                        m_TimeText = "Time (hour)";
                    }
                    else
                    {

                        e.LabelText = sign + labelTimeRel.Days.ToString("0") + "d" + labelTimeRel.Hours.ToString("0");
                        m_TimeText = "Time (day hour)";
                    }
                }
                else
                {
                    // Spans beyond 24 days show whole relative days.
                    e.LabelText = sign + labelTimeRel.TotalDays.ToString("0");
                    m_TimeText = "Time (day)";
                }
            }
            else
            {
                //Absolute times
                if (dt.TotalSeconds <= 5)
                {
                    //If the minimum and maximum is less than 5 seconds, show the ms too;
                    e.LabelText = labelTime.ToString("ss.fff");
                    m_TimeText = string.Format("Time (sec{0}msec)", currentNumberFormat.NumberDecimalSeparator);
                }
                else if (dt.TotalMinutes <= 1)
                {
                    //if the minimum and maximum is more than 5 seconds show seconds
                    e.LabelText = labelTime.ToString("ss");
                    m_TimeText = "Time (sec)";
                }
                else if (dt.TotalMinutes <= 30)
                {
                    //if the minimum and maximum is less than 30 minutes show minutes and seconds
                    e.LabelText = labelTime.ToString("mm:ss");
                    m_TimeText = string.Format("Time (min{0}sec)", currentDateTimeFormat.TimeSeparator);
                }
                else if (dt.TotalHours <= 12)
                {
                    //if the minimum and maximum bounds are between 30 minutes and 12 hours, show hours:minutes:seconds
                    e.LabelText = labelTime.ToString("HH:mm:ss");
                    m_TimeText = string.Format("Time (hour{0}min{0}sec)", currentDateTimeFormat.TimeSeparator);
                }
                else if (dt.TotalHours <= 24)
                {
                    //if the minimum and maximum bounds are between 12 hours and 24 hours, show hours:minutes
                    e.LabelText = labelTime.ToString("HH:mm");
                    m_TimeText = string.Format("Time (hour{0}min)", currentDateTimeFormat.TimeSeparator);
                }
                else if (dt.TotalDays <= 40)
                {
                    //if hte bounds are between one day and 40 days, show the day and hours:minutes
                    e.LabelText = labelTime.ToString("dd HH:mm");
                    m_TimeText = string.Format("Time (day hour{0}min)", currentDateTimeFormat.TimeSeparator);
                }
                else if (dt.TotalDays < 400)
                {
                    //if the bounds are between 40 days and a year, show the month and the day
                    e.LabelText = labelTime.ToString("MM/dd");
                    m_TimeText = string.Format("Time (month{0}day)", currentDateTimeFormat.DateSeparator);
                }
                else
                {
                    //if the bounds are more than a year, show the year and the month
                    e.LabelText = labelTime.ToString("yyyy/MM");
                    m_TimeText = string.Format("Time (year{0}month)", currentDateTimeFormat.DateSeparator);
                }
            }
        }
		#endregion timestuff

        #region Printing & Saving

        /// <summary>
        /// Reimplementation from IChartControl interface copy-pastes
        /// the screen point on the own control into the coordinate system
        /// of the tChart1 component. Otherwise screen points from another chart
        /// would not be located at the correct place in the chart area.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="screen"></param>
        /// <returns></returns>
        public Point AdjustScreenPointForChartControl(UserControl sender, Point screen)
        {
            // Example: a point (10, 5) on a sender at (378, 17), with tChart1 at (0, 0), becomes
            // (388, 22). A null sender leaves the point unchanged.
            if(sender == null)
            {
                return screen;
            }
            return new Point(screen.X + sender.Left - this.tChart1.Left, 
                             screen.Y + sender.Top - this.tChart1.Top);
        }

        public void BeginChanges()
        {
            // Must be paired with EndChanges, which lifts both the redraw suppression and the
            // layout deferral.
            tChart1.SuppressPotentialDraw();
            if (m_AxisLayOutManager != null)
            {
                m_AxisLayOutManager.BeginChanges();
            }
        }

        public void EndChanges()
        {
            
            // Lifts what BeginChanges set, for the chart and then the layout manager.
            this.tChart1.AllowPotentialDraw();
            if (m_AxisLayOutManager != null)
            {
                m_AxisLayOutManager.EndChanges();
            }
        }

        /// <summary>
        /// Turns on the drawn legend and forces a draw, so that BeforeDraw measures the legend and
        /// sets m_LegendHeight before printing or export.
        /// </summary>
        private void BeginLegendLayout()
        {
            m_DrawLegend = true;
            this.tChart1.Draw();
        }

        private void EndLegendLayout()
        {
            // The next draw sees the flag off and resets m_LegendHeight to 0.
            m_DrawLegend = false;
        }

        public void Print()
        {
            // The drawn legend is included in the preview.
            BeginLegendLayout();
            this.tChart1.Printer.Preview();
            EndLegendLayout();
        }
       

        /// <summary>
        /// Exports a PNG at the chart's on-screen size, with the drawn legend included.
        /// </summary>
        public void CopyToClipBoard()
        {
            BeginLegendLayout();
            PNGFormat p = this.tChart1.Export.Image.PNG;
            p.Width = this.tChart1.Width;
            p.Height = this.tChart1.Height;
            p.CopyToClipboard();
            EndLegendLayout();
        }
        /// <summary>
        /// FilterIndex is 1-based and follows the filter order: bitmap, JPEG at quality 100, an
        /// EMF-only metafile for the .wmf entry, EMF+-only for .emf, GIF, PNG and TIFF. A cancelled
        /// dialog leaves FileName empty, and nothing is saved.
        /// </summary>
        public void SaveToFile()
        {
            //Show legend
            BeginLegendLayout();

            using (SaveFileDialog saveFileDialog1 = new SaveFileDialog())
            {
                //size of chart
                int Height = this.tChart1.Height;
                int Width = this.tChart1.Width;

                //choice of extension with filter
                saveFileDialog1.Filter = "Images (*.bmp)|*.bmp|Images(*.jpg)|*.jpg|Images(*.wmf)|*.wmf|" +
                                         "Images(*.emf)|*.emf|Images (*.gif)|*.gif|Images (*.png)|*.png|" +
                                         "Images (*.tiff)|*.tiff";

                //launch dialog to show saving dialog
                saveFileDialog1.ShowDialog();

                //Save file in chosen format
                if (saveFileDialog1.FileName != "")
                {
                    switch (saveFileDialog1.FilterIndex)
                    {
                        case 1:
                            BitmapFormat b = this.tChart1.Export.Image.Bitmap;
                            b.Height = Height;
                            b.Width = Width;
                            b.Save(saveFileDialog1.FileName);
                            break;
                        case 2:
                            JPEGFormat j = this.tChart1.Export.Image.JPEG;
                            j.Height = Height;
                            j.Width = Width;
                            j.Quality = 100;
                            j.Save(saveFileDialog1.FileName);
                            break;
                        case 3:
                            MetafileFormat met = this.tChart1.Export.Image.Metafile;
                            met.Height = Height;
                            met.Width = Width;
                            met.EMFFormat = System.Drawing.Imaging.EmfType.EmfOnly;
                            met.Save(saveFileDialog1.FileName);
                            break;
                        case 4:
                            MetafileFormat met2 = this.tChart1.Export.Image.Metafile;
                            met2.Height = Height;
                            met2.Width = Width;
                            met2.EMFFormat = System.Drawing.Imaging.EmfType.EmfPlusOnly;
                            met2.Save(saveFileDialog1.FileName);
                            break;
                        case 5:
                            GIFFormat g = this.tChart1.Export.Image.GIF;
                            g.Height = Height;
                            g.Width = Width;
                            g.Save(saveFileDialog1.FileName);
                            break;
                        case 6:
                            PNGFormat p = this.tChart1.Export.Image.PNG;
                            p.Height = Height;
                            p.Width = Width;
                            p.Save(saveFileDialog1.FileName);
                            break;
                        case 7:
                            TIFFFormat t = this.tChart1.Export.Image.TIFF;
                            t.Height = Height;
                            t.Width = Width;
                            t.Save(saveFileDialog1.FileName);
                            break;
                    }
                }
            }
            EndLegendLayout();
        }
		#endregion

        #region private methods
        /// <summary>
        /// Updates all the axis for the Y-direction so that if space is added to the ChartArea more axis will fit in
        /// </summary>
        private void UpdateLayOutMgr()
        {
            // Lets the layout manager rearrange the y axes for the current plot size.
            if(m_AxisLayOutManager != null)
            {
                m_AxisLayOutManager.Refresh();
            }
        }

        /// <summary>
        /// Y axes take precedence; the bottom axis is tested only when none of them is near.
        /// </summary>
        private Steema.TeeChart.Axis CloseToAxis(int x, int y)
        {
            Steema.TeeChart.Axis axis = CustomAxisTools.CloseToAxis(x, y, m_Axes.Values);
            if(axis == null)
            {
                axis = CustomAxisTools.CloseToSingleAxis(x, y, tChart1.Axes.Bottom);
            }
            return axis;
        }

        /// <summary>
        /// Plot rectangle in chart pixels, used for hit tests and overlay placement.
        /// </summary>
        public Rectangle GetDrawArea()
        {
            return TeeChart.Chart.ChartRect;   
        }

        /// <summary>
        /// Inside the plot area, a 12-pixel strip starting 3 pixels right of the left edge means
        /// 'create an x-value scooter' (Horizontal). A 12-pixel strip starting 15 pixels above the
        /// bottom means 'create a y-value scooter' (Vertical), but only when the chart is not
        /// stacked. The left strip is tested first where the two overlap.
        /// </summary>
        private IAxisOrientation CloseToBorderForScooter(int x, int y)
        {
            Rectangle chartArea = GetDrawArea();
            if(chartArea.Contains(x, y))
            {
                Rectangle leftBorder = new Rectangle(chartArea.X + c_CloseToAxisScooterSafety, chartArea.Y, 12, chartArea.Height);
                Rectangle bottomBorder = new Rectangle(chartArea.X,
                                                       chartArea.Y+chartArea.Height - c_CloseToAxisSensForScooter,
                                                       chartArea.Width, 12);
                if (leftBorder.Contains(x, y))
                {
                    return IAxisOrientation.Horizontal;
                }
                if (bottomBorder.Contains(x,y) 
                    && Stacked == false)
                {
                    return IAxisOrientation.Vertical;
                }
            }
            return IAxisOrientation.None;
        }

        /// <summary>
        /// Index of the first scooter hit at (x, y), within the plot and within the bottom axis's
        /// pixel span, or -1.
        /// </summary>
        private int CloseToScooter(int x, int y)
        {
        	Rectangle chartArea = GetDrawArea();
        	if ( !chartArea.Contains(x,y))
        	{
        		return -1;
        	}
        	
        	Steema.TeeChart.Axis scaleX = tChart1.Axes.Bottom;
        	if ((x < scaleX.IStartPos) || (x > scaleX.IEndPos))
        	{
        		return -1;
        	}

			for (int i = 0; i < m_Scooters.Count; i++)
			{
                if(m_Scooters[i].DetectHit(new Point(x, y)))
                {
                    return i;
                }
			}
			return -1;
        }

        /// <summary>
        /// Skips the assignment when the cursor is already set.
        /// </summary>
        private static void SetCursor(Control ctl, Cursor newCursor)
        {
            if (ctl.Cursor == newCursor)
            {
                return;
            } 
            ctl.Cursor = newCursor;
        }

		/// <summary>
		/// In the normal state and with no gesture running, the cursor shows what a press would do:
		/// a hand near an axis, split cursors near a scooter strip or an existing scooter (VSplit
		/// for x-value scooters, HSplit for y-value ones), and an arrow otherwise. Other states
		/// show their pan or zoom cursor. Exceptions are swallowed.
		/// </summary>
		private void UpdateCursor(Point screen)
		{
			try
    		{
				switch (m_axisCursor)
				{
					case CursorDirection.normal:
		                if (m_MouseAction == null)
		                {
		                	if (CloseToAxis(screen.X, screen.Y) != null)
		                	{
		                    	SetCursor(this.tChart1, Cursors.Hand);
		                    	break;
		                    }
							else if (EnableScooter)
							{
                                var orientation = CloseToBorderForScooter(screen.X, screen.Y);
                                if (orientation == AxisOrientation.None)
                                {
                                    int nrScooter = CloseToScooter(screen.X, screen.Y);
                                    if (nrScooter != -1)
                                    {
                                        orientation = m_Scooters[nrScooter].ScooterOrientation;
                                    }
                                }
                                
                                if (orientation == AxisOrientation.Vertical)
								{
									SetCursor (this.tChart1, Cursors.HSplit);
									break;
								}
								else if (orientation == AxisOrientation.Horizontal)
								{
									SetCursor (this.tChart1, Cursors.VSplit);
									break;
								}
							}
		                }
                    
		                SetCursor (this.tChart1, Cursors.Arrow);
						break;

				case CursorDirection.panLeftRight:
					SetCursor (this.tChart1, Cursors.NoMoveHoriz);
					break;

				case CursorDirection.panUpDown:
					SetCursor (this.tChart1, Cursors.NoMoveVert);
					break;

				case CursorDirection.ZoomSouth:
					SetCursor (this.tChart1, Cursors.PanSouth);
					break;

				case CursorDirection.ZoomNorth:
					SetCursor (this.tChart1, Cursors.PanNorth);
					break;

				case CursorDirection.ZoomWest:
					SetCursor (this.tChart1, Cursors.PanWest);
					break;

				case CursorDirection.ZoomEast:
					SetCursor (this.tChart1, Cursors.PanEast);
					break;

				case CursorDirection.panning:
					SetCursor (this.tChart1, Cursors.Hand);
					break;
				}
			}
			catch (Exception)
			{
			}
		}

        /// <summary>
        /// Applies AxisLabelsEnabled to each y axis in m_Axes.
        /// </summary>
        private void UpdateYAxisLabels()
        {
            if (m_Axes != null)
            {
                foreach (CustomAxis axis in m_Axes.Values)
                {
                    // Only perform action on y axes
                    if (!axis.Horizontal)
                    {
                        UpdateAxisLabel(axis);
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the axis's labels according to AxisLabelsEnabled.
        /// </summary>
        private void UpdateAxisLabel(Steema.TeeChart.Axis axis)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

        	axis.Labels.Visible = m_AxisLabelsEnabled;
        }

		/// <summary>
		/// Draws the start and end time of the visible range at the lower left and right, with the
		/// unit caption in the middle, and sets the bottom margin to leave room for them plus any
		/// printed legend. Relative mode shows signed 'days hours:minutes:seconds' offsets from
		/// RelativeTime; otherwise zone-adjusted absolute times are shown. Zero times or an empty
		/// or reversed range leave the strings empty, and nothing is drawn.
		/// </summary>
		private void UpdateXAxisTimeLabels(Graphics3D g)
		{
			string strXLow = string.Empty;
			string strXHigh = string.Empty;
            string strXUnits = string.Empty;
        	bool timeLabelsVisible = false;

            if (m_TimeLabelsEnabled)
            {
				timeLabelsVisible = true;

                DateTime minimum;
                DateTime maximum;
                GetXScaleRange(out minimum, out maximum);
            	// An OLE date of 0 is treated as unset.
            	if ((minimum.ToOADate() != 0) && (maximum.ToOADate() != 0))
                {
					if (minimum < maximum)
                    {
                        if (m_RelativeTimeLabels == true)
                        {
                            TimeSpan minRel = minimum.Subtract(m_RelativeStartTime);
                            TimeSpan maxRel = maximum.Subtract(m_RelativeStartTime);
                            if (minRel.TotalMilliseconds < 0)
                            {
                                strXLow = "-";
                                minRel = -minRel;
                            }
                            if (maxRel.TotalMilliseconds < 0)
                            {
                                strXHigh = "-";
                                maxRel = -maxRel;
                            }

                            strXLow = strXLow + minRel.Days.ToString() +     " " +
                                                minRel.Hours.ToString() +    ":" +
                                                minRel.Minutes.ToString() +  ":" +
                                                minRel.Seconds.ToString();

                            strXHigh =  strXHigh + maxRel.Days.ToString() +  " " +
                                                   maxRel.Hours.ToString() +    ":" +
                                                   maxRel.Minutes.ToString() +  ":" +
                                                   maxRel.Seconds.ToString();
                        }
                        else
                        {
                        	//We do not want the low time to be system dependent.
                           	minimum = m_TimeZone.ToLocalTime(minimum);
                            maximum = m_TimeZone.ToLocalTime(maximum);
                            strXLow += minimum.ToString("yyyy/MM/dd HH:mm:ss");
                            strXHigh += maximum.ToString("yyyy/MM/dd HH:mm:ss");
                        }
                    }
                }

                strXUnits = m_TimeText;
            }

        	if (timeLabelsVisible)
            {
                // Get the font size of the axis drawed
				Steema.TeeChart.Drawing.ChartFont cf = g.Font;
                bool disposeCf = false;
                if (m_AxisLayOutManager != null)
                {
                    float fontSize = m_AxisLayOutManager.FontSize;
                    if (fontSize > 0)
                    {
                        cf = new ChartFont(tChart1.Chart, new Font(FONT, fontSize));
                        disposeCf = true;
                    }
                }

                // Get the lenghts for the drawing for leftside time labels, rightside time labels and unit.
                SizeF lowValue = g.MeasureString(cf, strXLow);
                SizeF highValue = g.MeasureString(cf, strXHigh);
                SizeF unit = g.MeasureString(cf, strXUnits);

                // Labels are drawn only when all three strings exist and fit across the chart with
                // 10 pixels to spare.
                if (strXLow != string.Empty &&
                    strXHigh != string.Empty &&
                    strXUnits != string.Empty &&
                    (lowValue.Width + highValue.Width + unit.Width + 10) < g.Chart.Width)
                {
                	// The margin is a percentage of the chart height: a 13-pixel label with no
                	// legend on a 538-pixel chart gives 100 × 13 / 538 ≈ 2.4, plus
                	// MINIMALCHARTMARGIN.
                	tChart1.Panel.MarginBottom = ((100 * ((double)lowValue.Height + m_LegendHeight)) / this.tChart1.Height) + MINIMALCHARTMARGIN;
                	int top = g.Chart.Height - (int)highValue.Height - 5 - m_LegendHeight;

                    //Draw the time labels
                    g.Font = cf;
                    
                    g.TextOut(g.Chart.Width - (int)highValue.Width - 5, top, strXHigh);
                    g.TextOut(5, top, strXLow);
                    g.TextOut(g.Chart.Width / 2 - (int)(unit.Width / 2), top, strXUnits);
                }
                if (disposeCf)
                {
                    cf.Dispose();
                }
            }
            else
            {
            	// Without time labels, only the legend height and the minimal margin are reserved.
            	tChart1.Panel.MarginBottom = (100 * ((double)m_LegendHeight / (double)this.tChart1.Height)) + MINIMALCHARTMARGIN;
            }

            if (m_Axes != null)
            {
                UpdateAxisLabel(tChart1.Axes.Bottom);
            }
		}

        /// <summary>
        /// For each active x-value scooter, lists the value of every active curve at that x, one
        /// line per curve from the plot top in the curve's color. Text moves left of the line when
        /// it would cross the right edge, and lines that would pass the bottom are dropped. For
        /// each y-value scooter, lists each y axis's value at the scooter's height in the axis
        /// color.
        /// </summary>
        private void UpdateScooterLabels(Graphics3D g)
		{
            // Only draw if a scooter is visible
			if (!this.ScooterVisible)
			{
				return;
			}
			
			// Get the font size of the axis drawed
            ChartFont cf = g.Font;
            bool disposeCf = false;
            try
            {

                if (m_AxisLayOutManager != null)
                {
                    float fontSize = m_AxisLayOutManager.FontSize;
                    if (fontSize > 0)
                    {
                        cf = new ChartFont(tChart1.Chart, new Font(FONT, fontSize));
                        disposeCf = true;
                    }
                }

                // Initialize the starting point
                Rectangle rect = GetDrawArea();
                int top = rect.Top;
                int bottom = rect.Bottom;
			
                int right = rect.Right;

                // Calculate the font height
                SizeF fontSizeF = g.MeasureString(cf, "H");
                int fontHeight = (int)fontSizeF.Height;

                foreach (var scooter in m_Scooters)
                {
                    if(!scooter.Active)
                        continue;
                    
                    // Determine the initial offset for counting down, this is to make sure nothing is overlapping
                    int offset = 0;
                    
                    if (scooter.ScooterOrientation ==  AxisOrientation.Horizontal)
                    {
                        string result = string.Empty;
                        // loop through all the curves
                        foreach (BaseLine curve in m_Curves.Values)
                        {
                            if (!curve.Active)
                            {
                                continue;
                            }

                            //Get the value of the curve with the x value (index on x axis) of the scooter
                            double value = GetYValue(scooter.Value, curve.XValues, curve.YValues);

                            int axisKey = GetAxisKey(curve.GetVertAxis);
                            //if the axis is not found, the previous text is kept
                            if (axisKey != INVALIDID)
                            {
                                if (Double.IsNaN(value))
                                {
                                    result = "No data";
                                }
                                else
                                {
                                    //show the value with two decimals
                                    result = value.ToString(CalculateDecimal(axisKey, 2));
                                }
                            }

                            //Drawing the text starts here
                            int valueX = scooter.Axis.CalcXPosValue(scooter.Value);
                            int valueY = top + offset;

                            //calculate the lenght of the string
                            SizeF sizef = g.MeasureString(cf, result);
                            
                            //only proceed if the text is in the chart
                            if ((valueY + fontHeight) <= bottom)
                            {
                                // Check if the text is outside the graph (horizontally)
                                if ((valueX + sizef.Width) > right)
                                {
                                    //if so, draw the text on the left
                                    valueX = (valueX - (int)sizef.Width) - 2;
                                }
                                //set the axis default fond
                                g.Font = cf;

                                //set the color of the text to the color of the curve
                                g.Font.Color = curve.Color;

                                //draw the text
                                g.TextOut((valueX + 2), valueY, result);
                                
                                //update the offset so the next text out call does not overlap
                                offset += fontHeight;
                            }
                        }
                    }
                    
                    if (scooter.ScooterOrientation ==  AxisOrientation.Vertical)
                    {
                        int offY = scooter.Axis.CalcYPosValue(scooter.Value);

                        foreach (CustomAxis axis in m_Axes.Values)
                        {
                            //Set color to axis color and calculate the result
                            Color axisColor = axis.AxisPen.Color;
                            double value = axis.CalcPosPoint(offY);
                            string result = axis.Title.Text + " :" + value.ToString(CalculateDecimal(axis, GetDecimal(axis)+2));

                            int offX = rect.Left;
                            int offY1 = scooter.Axis.CalcYPosValue(scooter.Value) + offset;
                            // Lines that would run past the bottom are moved above the scooter,
                            // stepping upward by the same offset.
                            if ((offY1 + fontHeight) > bottom)
                            {
                                offY1 = (scooter.Axis.CalcYPosValue(scooter.Value) - offset) - fontHeight;
                            }
                            g.Font = cf;
                            g.Font.Color = axisColor;
                            g.TextOut(offX + 2, offY1, result);

                            offset += fontHeight;
                        }
                    }
                }
            }
            finally
            {
                if(disposeCf && cf != null)
                {
                    cf.Dispose();
                }
            }
		}
        
        /// <summary>
        /// The ChartFont name is not bound to any native resource, so it must be stored. 
        /// Chart Font does not have a size property, therefore it must be remembered anyways.
        /// Also the bottom axis is not available at constant manner in the OnAfterDraw* event.
        /// </summary>
        /// <returns>maximum possible normal text size withing scooter draw area</returns>
        public ChartFont GetFontForScooterLabel()
        {
            // Returns null until the layout manager reports a positive font size. The font is
            // created once with the first such size, and later size changes are not applied to it.
            // Its color is synced to the implicit scooter on each call.
            if(m_AxisLayOutManager == null)
            {
                return null;
            }

            float fontSize = m_AxisLayOutManager.FontSize;
            if(!(fontSize > 0))
            {
                return null;
            }
            
            if(m_ScooterFontCache == null)
            {
                m_ScooterFontCache = new ChartFont(tChart1.Chart, new Font(FONT, fontSize));
            }
            if (m_ImplicitScooter != null 
                && m_ScooterFontCache.Color != m_ImplicitScooter.Color)
            {
                m_ScooterFontCache.Color = m_ImplicitScooter.Color;
            }
            return m_ScooterFontCache;
        }

        /// <summary>
        /// Prints each color line's label next to it in the line's color, stacking labels downward
        /// from the plot top and wrapping back to the top when the next one would pass the bottom.
        /// Hidden lines still take a slot but print an empty string.
        /// </summary>
        private void UpdateColorLineLabels(Graphics3D g)
		{
			// Only draw if a Color Line is visible
			if (m_ConstLines.Count == 0)
			{
				return;
			}

			// Get the font size of the axis drawed
            ChartFont cf = g.Font;
            bool disposeCf = false;
            try
            {
                if (m_AxisLayOutManager != null)
                {
                    float fontSize = m_AxisLayOutManager.FontSize;
                    if (fontSize > 0)
                    {
                        cf = new ChartFont(tChart1.Chart, new Font(FONT, fontSize));
                        disposeCf = true;
                    }
                }

                // Initialize the starting point
                Rectangle rect = GetDrawArea();
                int top = rect.Top;
                int bottom = rect.Bottom;

                // Calculate the font height
                SizeF fontSizeF = g.MeasureString(cf, "H");
                int fontHeight = (int)fontSizeF.Height;

                // Determine the initial offset for counting down, this is to make sure nothing is overlapping
                int offset = 0;

                // loop through all the color lines
                foreach (CustomColorLine colorLine in m_ConstLines.Values)
                {
                    // Get result
                    string result = string.Empty;
                    if (colorLine.Visible)
                    {
                        result = colorLine.Label;
                    }

                    //Drawing the text starts here
                    int valueX = colorLine.Axis.CalcXPosValue(colorLine.Value);
                    int valueY = top + offset;
                    if ((valueY + fontHeight) > bottom)
                    {
                        offset = 0;
                        valueY = top;                        
                    }

                    //set the axis default fond
                    g.Font = cf;

                    //set the color of the text to the color of the curve
                    g.Font.Color = colorLine.Pen.Color;

                    //draw the text
                    g.TextOut((valueX + COLORLINEMARGIN), valueY, result);

                    //update the offset so the next text out call does not overlap
                    offset += fontHeight;
                }
            }
            finally
            {
                if(disposeCf && cf != null)
                {
                    cf.Dispose();
                }
            }
		}
		
		
        /// <summary>
        /// Check if the user is using the axes. In that case, the X axis can be locked to scroll the flow or stretch the graph
        /// </summary>
        private void UpdateAxis() 
        {
            // Runs after each data change while the control is visible. In follow mode the x range
            // keeps its width and slides so its right edge sits at the newest x: with data up to
            // 100 and a view of 40..60 it becomes 80..100, and explicit scooters move by the same
            // 40. If the new start would be 0 or below, the old minimum is kept. AutoRange then
            // refits all y axes.
            if (this.Visible == false)
			{
				return;
            }

            if (m_FollowMode)
            {
                double minXValue;
                double maxXValue;
                GetXScaleDataRange(out minXValue, out maxXValue);
                
                double minX;
                double maxX;
                GetXScaleRange(out minX, out maxX);

                double range = (maxX - minX);
                double offset = (maxXValue - maxX);

                double minValue = maxXValue - Math.Abs(range);
                if(minValue <= 0)
                {
                    minValue = minX;
                }
                
                // In case of having one data point, both min and max are equal
                if (minXValue == 0 && maxXValue == 0)
                {
                    maxXValue = maxX;
                }

                // Set scale around data
                FollowXScaleRange(minValue, maxXValue);

                // Move all scooters
                if(ScooterVisible)
                {
                    foreach (CustomScooter scooter in m_Scooters)
                    {
                        scooter.Value += offset;
                    }
                }
				
            }
            
            if (m_AutoRange)
            {
                FitYScale();
            }
        }
        #endregion

		#region PublicMethods
		/// <summary>
		/// Returns the orientation of an axes
		/// </summary>
		/// <param name="axisID"></param>
		/// <returns>1 for the horizontal axis,
		/// 			0 for a vertical axis.
		/// 			Throws if the axis ID is unknown.</returns>
		public int GetAxisOrientation (int axisID)
		{
		    // The bottom axis is identified by its fixed key before the y-axis map is consulted.
		    if (axisID == this.XAXISKEY)
		    {
		        return 1;
		    }

		    CustomAxis axis;
		    m_Axes.TryGetValue(axisID, out axis);

		    if (axis != null)
		    {
				return 0;
		    }
            throw new ArgumentOutOfRangeException("axisID", "Axis is not found");
		}

        /// <summary>
        /// Fits the data of the both XAxis and the all the y-axes
        /// </summary>
        public void FitXYScale()
        {
            // X first, so the y fit works on the data as it stands after the x change.
            FitXScale();
            FitYScale();
        }

		/// <summary>
		/// DateTime values pass through; other values are read as OLE dates and marked UTC.
		/// </summary>
		private static DateTime ToDateTime(IConvertible value)
        {
            if(value is DateTime)
            {
                return value.ToDateTime(null);
            }
            return DateTime.SpecifyKind(DateTime.FromOADate(value.ToDouble(null)), DateTimeKind.Utc);
		}

        /// <summary>
        /// DateTime values become OLE dates; others use their own conversion to double.
        /// </summary>
        private static double ToDouble(IConvertible value)
        {
            if(value is DateTime)
            {
                return ((DateTime) value).ToOADate();
            }
            return value.ToDouble(null);
        }

        /// <summary>
        /// Hides the scooter and deletes all of his childs
        /// </summary>
        public void HideScooter()
        {
            // Iterates over a copy because RemoveScooter changes m_Scooters.
            foreach (var scooter in new List<CustomScooter>(m_Scooters))
            {
                RemoveScooter(scooter);
            }
        }

        /// <summary>
        /// The scooter is first bound to the bottom axis and then rebound to the axis passed in.
        /// That axis is the bottom axis for x-value scooters and a y axis for y-value ones, and
        /// value is in its units.
        /// </summary>
        private void CreateScooter(Steema.TeeChart.Axis axis, AxisOrientation axisOrientation, double value)
        {
            CustomScooter scooter = new CustomScooter(tChart1);
            scooter.Axis = tChart1.Chart.Axes.Bottom;
            scooter.DrawBehind = false;
            scooter.Pen.Color = Color.Black;
            scooter.Pen.Style = DashStyle.Dot;
            scooter.Pen.Width = SCOOTERWIDTH;
            scooter.AllowDrag = true;
            scooter.Value = value;
            scooter.Axis = axis;
            scooter.ScooterOrientation = axisOrientation;
            m_Scooters.Add(scooter);
        }

        private void RemoveScooter(CustomScooter scooter)
        {
            // Removes the scooter from the list and disposes it.
            m_Scooters.Remove(scooter);
            scooter.Dispose();
        }

        #region format and decimals
        /// <summary>
        /// Rebuilds the axis format from its current decimal count. Example: 2 decimals with
        /// Science give '0.00e+00;-0.00e+00;0'; the three sections format positive, negative and
        /// zero values. Unknown IDs are ignored.
        /// </summary>
        public void SetFormat(int axisID, DALRIREX.Chart.Format format)
        {
            CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis == null)
            {
                return;
            }
            string s = BuildDecimal(GetDecimal(axisID));

            if (format == DALRIREX.Chart.Format.Science)
            {
                s += "e+00";
            }

            string result = s + ";-" + s + ";0";

            SetScaleFormat(axis, result);
        }

        /// <summary>
        /// Unknown IDs are ignored. The new format keeps the axis's current normal or scientific
        /// style.
        /// </summary>
        public void SetDecimal(int axisID, int decimalPlaces)
        {
            CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis != null)
            {
                SetDecimal(axis, decimalPlaces);
            }
            
        }

        private void SetDecimal(CustomAxis axis, int decimalPlaces)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            // CalculateDecimal reads the current style, so this keeps scientific axes scientific.
            SetScaleFormat(axis, CalculateDecimal(axis, decimalPlaces));
        }

        /// <summary>
        /// Returns an empty string for unknown axes, which double.ToString treats as the general
        /// format.
        /// </summary>
        private string CalculateDecimal(int axisID, int decimalPlaces)
        {
            CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis != null)
            {
                return CalculateDecimal(axis, decimalPlaces);
            }
            return string.Empty;
        }

        /// <summary>
        /// Example: 3 decimals on a normal axis give '0.000;-0.000;0'.
        /// </summary>
        private string CalculateDecimal(CustomAxis axis, int decimalPlaces)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }

            string result = BuildDecimal(decimalPlaces);

            if (GetFormat(axis) == DALRIREX.Chart.Format.Science)
            {
                result += "e+00";
            }

            return result + ";-" + result + ";0";
        }

        /// <summary>
        /// Zero or negative counts give '0'; a count of 2 gives '0.00'.
        /// </summary>
        private static string BuildDecimal(int decimalPlaces)
        {
            string result;
            if (decimalPlaces <= 0)
            {
                result = "0";
            }
            else
            {
                result = "0.";
                for (int i = 0; i < decimalPlaces; i++)
                {
                    result += "0";
                }
            }
            return result;
        }

        public DALRIREX.Chart.Format GetFormat(int axisID)
        {
            CustomAxis axis;
            m_Axes.TryGetValue(axisID, out axis);

            if (axis != null)
            {
                // Unknown IDs throw ArgumentOutOfRangeException.
                return GetFormat(axis);
            }
            throw new ArgumentOutOfRangeException("axisID", "Axis not found");
        }
        
        /// <summary>
        /// Any 'e' in the axis format string counts as scientific.
        /// </summary>
        private DALRIREX.Chart.Format GetFormat(CustomAxis axis)
        {
            if (GetYScaleFormat(axis).Contains("e"))
            {
                return DALRIREX.Chart.Format.Science;
            }

            return DALRIREX.Chart.Format.Normal;
        }

        public int GetDecimal(int axisID)
        {
        	CustomAxis axis;
    	    m_Axes.TryGetValue(axisID, out axis);
        	
            // Unknown IDs reach the overload below as null and throw there.
            return GetDecimal(axis);
        }

        /// <summary>
        /// Counts the digits after the last '.'. '0.00;-0.00;0' has a last part '00;0', whose text
        /// before ';' gives 2; '0.000e+00;-0.000e+00;0' gives '000' before the 'e', so 3. A format
        /// without '.' gives 0.
        /// </summary>
        public int GetDecimal(CustomAxis axis)
        {
            if (axis == null)
            {
                throw new ArgumentOutOfRangeException("axis", "Axis not found");
            }

            string format = GetYScaleFormat(axis);

            // if no decimals were found return 0 (e.g. "0;0;0")
            if (!format.Contains("."))
            {
                return 0;
            }

            // get the format behind this dot
            string[] result = format.Split('.');

            string end = result[result.Length - 1];

            if (format.Contains("e"))
            {
                // return the length of the decimals or the length of the normal value
                return end.Split('e')[0].Length;
            }
            return end.Split(';')[0].Length; 
        }
		#endregion
			
		/// <summary>
		/// Pan and zoom are exclusive. Pan mode also holds the context menu, so a right drag does
		/// not open it.
		/// </summary>
		public void EnableChartPanWithMouse(bool enable)
		{
			if(enable)
			{
				this.AllowZoom(false);
				this.AllowPan(true);
				m_HoldContextMenu = true;
			}
			else
			{
				this.AllowZoom(true);
				this.AllowPan(false);
				m_HoldContextMenu = false;
			}
		}
		
        #endregion

        #region events
        public event AxisEventHandler AxisDoubleClicked;

        public event PropertyEventHandler       PropertyChanged;
        public event CurveVisibilityChangedEventHandler CurveVisibilityChanged;
        public event CurveColorChangedEventHandler CurveColorChanged;
        public event CurveColorPickerClickedEventHandler CurveColorPickerClicked; 
        public event MouseEventHandler          ChartDoubleClicked;
        public event AxisScaleEventHandler      AxisScaleChanged;
        public event TimeSelectionEventHandler  TimeSelection;
        public event EventHandler               EnableTimeSelectionChanged;
        public event SliceEventHandler          SliceChanged;
        public event ConstLineEventHandler      ConstLineChanged;

        public event CancellableEventHandler MinMaximizing;
        public event EventHandler            MinMaximized;

        public event CancellableEventHandler Closing;
        public event EventHandler            Closed;

        public event AxisPosChangedEventHandler AxisPosChanged;
        public event LegendEventHandler LegendClicked;

        void HandleLegendClicked(Object sender, LegendEventArgs e)
        {
            // Forwards legend panel and label clicks to the overridable raiser.
            OnHandleLegendClicked(sender,e);
        }
        protected virtual void OnHandleLegendClicked(Object sender, LegendEventArgs e)
        {
            if (LegendClicked != null)
            {
                LegendClicked(this, e);
            }
        }

        protected virtual void OnAxisPosChanged(object sender, AxisPosChangedEventArgs e)
        {
            if (this.AxisPosChanged != null)
            {
                this.AxisPosChanged(this, e);
            }
        }
        protected virtual void OnChartDoubleClicked(object sender, MouseEventArgs e)
        {
            if (ChartDoubleClicked != null)
                ChartDoubleClicked(this, e);
        }

        protected virtual void OnPropertyChanged(Object sender, PropertyEventArgs e)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        
        protected virtual void OnCurveVisibilityChanged(Object sender, CurveVisibilityChangedEventArgs e)
        {
            if (this.CurveVisibilityChanged != null)
            {
                CurveVisibilityChanged(this, e);
            }
        }

        protected virtual void OnCurveColorChanged(Object sender, CurveColorChangedEventArgs e)
        {
            if (this.CurveColorChanged != null)
            {
                CurveColorChanged(this, e);
            }
        }
        
        protected virtual void OnCurveColorPickerClicked(Object sender, CurveColorPickerClickedEventArgs e)
        {
            var ev = this.CurveColorPickerClicked;
            if(ev != null)
            {
                ev(sender, e);
            }
        }

        /// <summary>
        /// Bottom-axis changes first update the color lines' visibility, so listeners already see
        /// the lines' state matching the new range.
        /// </summary>
        protected virtual void OnAxisScaleChanged(Object sender, AxisScaleEventArgs e)
        {
            // Check the color lines
            if (e.AxisId == XAXISKEY)
            {
                CheckColorLinesVisible();
            }

            
            if (this.AxisScaleChanged != null)
            {
                AxisScaleChanged(this, e);
            }
        }

        protected virtual void OnTimeSelection(Object sender, TimeSelectionEventArgs e)
        {
            if (this.TimeSelection != null)
            {
                TimeSelection(this, e);
            }
            
        }

        protected virtual void OnEnableTimeSelectionChanged(object sender, EventArgs e)
        {
            if (EnableTimeSelectionChanged != null)
            {
                EnableTimeSelectionChanged(this, e);
            }
        }
        
        protected virtual void OnConstLineChanged(Object sender, ConstLineEventArgs e)
        {
            if (this.ConstLineChanged != null)
            {
                ConstLineChanged(this, e);
            }
        }

        protected virtual void OnSliceChanged(Object sender, SliceEventArgs e)
        {
            if (this.SliceChanged != null)
            {
                SliceChanged(this, e);
            }
        }

        protected virtual void OnAxisDoubleClicked(Object sender, AxisMouseEventArgs e)
        {
            if (AxisDoubleClicked != null)
            {
                AxisDoubleClicked(this, e);
            }
        }
        /// <summary>
        /// Uses the position of the last press, because the double-click event carries none.
        /// Double-clicks near a known axis raise AxisDoubleClicked with its ID; near an axis
        /// without an ID nothing is raised; elsewhere ChartDoubleClicked is raised.
        /// </summary>
        protected virtual void tChart1_DoubleClick(object sender, EventArgs e)
        {
            Steema.TeeChart.Axis closeToAxis = CloseToAxis(m_StartPoint.X, m_StartPoint.Y);
            if (closeToAxis != null)
            {
                int axisKey = GetAxisKey(closeToAxis);
                if (axisKey == INVALIDID)
                {
                    return;
                }
                AxisMouseEventArgs ea = new AxisMouseEventArgs(m_StartPoint, axisKey);
                this.OnAxisDoubleClicked(this, ea);
            }
            else
            {
                this.OnChartDoubleClicked(this, this.m_StartPoint);
            }
        }

		/// <summary>
		/// The pan gesture is over, so the cursor goes back to position-based selection.
		/// </summary>
		internal virtual void OnEndAxisPan (Object sender, PanEventArgs e)
		{
			m_axisCursor = CursorDirection.normal;
		}


		/// <summary>
		/// Panning the bottom axis ends follow mode, and panning a y axis ends auto range; both
		/// happen before the ID check. The hold flag then keeps the context menu closed at the end
		/// of a right-button drag.
		/// </summary>
		internal virtual void OnAxisPan (Object sender, PanEventArgs e)
		{
			if (e.Axis.Horizontal)
			{
				FollowMode = false;
			}
			else
			{
				AutoRange = false;
			}

            int axisKey = GetAxisKey(e.Axis);
            if (axisKey == INVALIDID)
            {
                return;
            }

			if (e.Axis.Horizontal)
			{
				m_axisCursor = CursorDirection.panLeftRight;
			}
			else
			{
				m_axisCursor = CursorDirection.panUpDown;
			}

			AxisScaleEventArgs ae = new AxisScaleEventArgs(axisKey, e.Axis.Minimum, e.Axis.Maximum);
			OnAxisScaleChanged(this, ae);
			m_HoldContextMenu = true;
		}

		/// <summary>
		/// A right-button axis zoom would otherwise end with the context menu opening.
		/// </summary>
		protected virtual void OnBeginAxisZoom(object sender, ZoomEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
		    {
			    m_HoldContextMenu = true;
		    }
		}

		/// <summary>
		/// Pushes the axis's range from before the gesture onto the undo stack, one level per
		/// gesture.
		/// </summary>
		protected virtual void OnEndAxisZoom(object sender, ZoomEventArgs e)
		{
			m_axisCursor = CursorDirection.normal;

            ZoomLevel zl = new ZoomLevel();
            if (e.Axis.Horizontal)
			{
                zl.AddXZoomEntry(e.OrigMin, e.OrigMax);
			}
            else
			{
                int axisId = GetAxisKey(e.Axis);
                zl.AddYZoomEntry(axisId, e.OrigMin, e.OrigMax);
			}

            m_ZoomLevels.Add(zl);
		}
        /// <summary>
        /// A right-button zoom on the bottom axis ends follow mode; any other zoom, including a
        /// left-button zoom on the bottom axis, ends auto range.
        /// </summary>
        protected virtual void OnAxisZoom(object sender, ZoomEventArgs e)
        {
            if (e.Axis.Horizontal && e.Button == MouseButtons.Right)
            {
                FollowMode = false;
            }
            else
            {
                AutoRange = false;
            }

            int axisKey;
            if (e.Axis.Horizontal)
            {
                axisKey = this.XAXISKEY;
            }
            else
            {
                axisKey = GetAxisKey(e.Axis);
                if (axisKey == INVALIDID)
                {
                    return;
                }
            }

            if (e.Axis.Horizontal)
			{
                if (e.Button == MouseButtons.Left)
                {
					m_axisCursor = CursorDirection.ZoomWest;
                }
                else if (e.Button == MouseButtons.Right)
                {
					m_axisCursor = CursorDirection.ZoomEast;
                }
			}
			else
			{
                if (e.Button == MouseButtons.Left)
                {
					m_axisCursor = CursorDirection.ZoomSouth;
                }
                else if (e.Button == MouseButtons.Right)
                {
					m_axisCursor = CursorDirection.ZoomNorth;
                }
			}

			AxisScaleEventArgs ae = new AxisScaleEventArgs(axisKey, e.Axis.Minimum, e.Axis.Maximum);
			OnAxisScaleChanged(this, ae);
        }
        public void OnStartDragForm(Point screen)
        {

        }

        /// <summary>
        /// Moves the parent form by the offset of screen from the press point stored in
        /// m_StartPoint.
        /// </summary>
        public void OnDragForm(Point screen)
        {
            if (this.ParentForm == null)
            {
                return;
            }

            this.ParentForm.Left = this.ParentForm.Left + (screen.X - m_StartPoint.X);
            this.ParentForm.Top = this.ParentForm.Top + (screen.Y - m_StartPoint.Y);
        }

        public void OnEndDragForm(Point screen)
        {

        }

        /// <summary>
        /// Clears the context-menu hold and records the press for every button, but handles left
        /// presses only. Priority: a press in a scooter strip creates a scooter, and a press on an
        /// existing scooter leaves it to be dragged. Next, if time selection is on and the press is
        /// neither in a strip nor near an axis, a slicer starts. Otherwise, if allowed, a zoom
        /// rectangle or a pan starts. A new action is registered for temporary rendering at HIGH_Z
        /// and started at the press point.
        /// </summary>
        protected virtual void tChart1_PreMouseDown(object sender, MouseEventArgs e)
		{
			m_HoldContextMenu = false;
			m_StartPoint = e;
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

		    Point screenpos = new Point(e.X, e.Y);
		    UpdateLegend();

        	bool customHandlingActive = false;
        	IAxisOrientation? Sorientation = null;
        	if (m_ScooterEnabled)
            {
        		Sorientation = CloseToBorderForScooter(e.X, e.Y);
        		if (Sorientation != IAxisOrientation.None)
        	    {
                    //creation of scooter
        	        if (Sorientation == IAxisOrientation.Horizontal)
        	        {
        	            // X-value scooters take the bottom-axis value under the mouse. Y-value
        	            // scooters use the first visible y axis and are not created when none is
        	            // visible.
        	            Steema.TeeChart.Axis ax0 = tChart1.Chart.Axes.Bottom;
        	            this.CreateScooter(ax0, Sorientation.Value, ax0.CalcPosPoint(e.X));
        	        }
        	        else
        	        {
        	            Steema.TeeChart.Axis ax0 = (from ax in m_Axes.Values where ax.Visible select ax).FirstOrDefault();
        	            if(ax0 != null)
        	            {
        	                this.CreateScooter(ax0, Sorientation.Value, ax0.CalcPosPoint(e.Y));
        	            }
        	        }
        	    	customHandlingActive = true;
        			
        		}
        	    else
        	    {
                    //adjustment of scooter
                    int nrScooter = CloseToScooter(e.X, e.Y);
                    if (nrScooter != -1)
                    {
                        customHandlingActive = true;
                    }
        	    }
            }

            //get the cut-slicer if applicable
        	if (customHandlingActive == false && 
        	    m_EnableTimeSelection)
        	{
                // Reuses the strip test from above when it has already run.
                if (!Sorientation.HasValue)
                {
                    Sorientation = CloseToBorderForScooter(e.X, e.Y);
                }
                if (Sorientation == IAxisOrientation.None &&
                    CloseToAxis(e.X, e.Y) == null)
                {
                    m_MouseAction = new MouseSlicerAction(this, e.Button);
                    customHandlingActive = true;
                }
        	}
        	
        	if ( ! customHandlingActive &&
        	     (m_AllowZoom || m_AllowPan))
            {
                Rectangle chartRect = GetDrawArea();
    			bool areaHit = chartRect.Contains(screenpos) ;
                // Each flag includes the previous one, so the final test means: inside the plot
                // and not on a color line, a scooter or a slice border.
                bool colorlineHit = areaHit && (CheckColorLineHit(screenpos) < 0);
    			bool scooterHit = colorlineHit && ! CheckScooterHit(screenpos);
    			bool sliceHit = scooterHit && (CheckSliceHit(screenpos, true) < 0);
    			
            	if (areaHit && colorlineHit && scooterHit && sliceHit)
                {
			        // With both zoom and pan allowed, neither starts.
			        if (m_AllowZoom && !m_AllowPan)
			        {
                        IZoomHandler ch = new ZoomHandler(this, 
                                                          m_ZoomOut ? ZoomType.Out: ZoomType.In);
			            // The zoom rectangle draws through the double buffer when there is one,
			            // and through the Drawer overlay control otherwise.
			            if(m_Bufferer != null)
			            {
			                m_MouseAction = new ZoomRectAction(m_Bufferer, tChart1, ch, e.Button);
			            }
			            else
			            {
                            m_MouseAction = new ZoomRectAction(Drawer, tChart1, ch, e.Button);
			            }
			        }
			        else if (m_AllowPan && !m_AllowZoom)
			        {
			            m_MouseAction = new MousePanAction(this, ZoomDirection, e.Button);
			        }
        		}
        	}
			

            if(m_MouseAction != null)
            {
                ITempRenderer tempRen = m_MouseAction as ITempRenderer;
                if(tempRen != null)
                {
                    m_RenderMgr.Add(tempRen, HIGH_Z);
                }
                m_MouseAction.OnStartAction(screenpos);
            }
		}

        /// <summary>
        /// Moves reported by the Drawer overlay are shifted into chart coordinates first. Only
        /// moves reported by the chart itself redraw the temporary renderers. The running action
        /// follows only while its own button is held.
        /// </summary>
        protected virtual void tChart1_MouseMove(object sender, MouseEventArgs e)
        {
            bool isTChartSender = (sender == this.tChart1);
            Point screenpos = new Point(e.X, e.Y);
            if(sender != null && sender.GetType() == typeof(CustomDraw))
            {
                //move the odd coordinate from the sender measurements into the tchart coordinate space
                screenpos = AdjustScreenPointForChartControl((UserControl)sender, screenpos);
            }

            if (isTChartSender && m_Bufferer != null)
            {
                m_RenderMgr.RerenderAll(screenpos, m_Bufferer);
            }
            

            if (m_MouseAction != null && e.Button == m_MouseAction.Button)
            {
                m_MouseAction.OnAction(screenpos);
            }

            //update legend an scooter
            if (m_ImplicitScooter.Active) //only when scooter is active - performance
            {
                UpdateLegend();
            }
            
			this.UpdateCursor(screenpos);
		}

        /// <summary>
        /// Only the action's own button ends it, and the renderer is unregistered after
        /// OnEndAction, which may still draw or erase. With no action running, scooters dragged
        /// outside the chart are deleted on release.
        /// </summary>
        protected virtual void tChart1_MouseUp(object sender, MouseEventArgs e)
		{
            if (m_MouseAction != null)
            {
                Point screenpos = new Point(e.X, e.Y);
                if(e.Button == m_MouseAction.Button)
                {
                    ITempRenderer tempRen = m_MouseAction as ITempRenderer;
                    m_MouseAction.OnEndAction(screenpos);
                    m_MouseAction = null;
                    if(tempRen != null)
                    {
                        m_RenderMgr.Remove(tempRen);
                    }
                }

			}
            else if (ScooterVisible)
            {
                //delete scooter which have been dragged outside of the chartcontrol.
                //make a copy of the list of scooters to prevent editing a list over which one iterates
                foreach (var scooter in new List<CustomScooter>(this.m_Scooters))
                {
                    if (scooter.OutsideChart)
                    {
                        RemoveScooter(scooter);
                    }
                }
            }
		}

        protected virtual void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs ea)
        {
            // Hide the menu when a user wants to drag it
            if (m_HoldContextMenu)
            {
				ea.Cancel = true;
            }
            
        }

        /// <summary>
        /// Scrolling driven by the library ends follow mode and auto range and reports the new
        /// bottom-axis range.
        /// </summary>
        protected virtual void tChart1_Scroll(object sender, System.EventArgs e)
        {
            FollowMode = false;
            AutoRange = false;
            m_axisCursor = CursorDirection.panning;
            m_HoldContextMenu = true;
		    AxisScaleEventArgs ae = new AxisScaleEventArgs(XAXISKEY, tChart1.Chart.Axes.Bottom.Minimum,
                                                           tChart1.Chart.Axes.Bottom.Maximum);
		    OnAxisScaleChanged(this, ae);
        }

        /// <summary>
        /// Restores the newest undo step: the saved bottom-axis range, if there is one, and each
        /// saved y range whose axis still exists. Restored y ranges raise no event. With an empty
        /// stack, all scales are fitted instead.
        /// </summary>
        public void UnZoomLevel()
        {
            if (m_ZoomLevels.Count <= 0)
            {
                FitXYScale();
                return;
            }

            ZoomLevel zl = m_ZoomLevels[m_ZoomLevels.Count-1];

            // Zoom X-Axis
            if (zl.XScale != null)
            {
                SetXScaleRange(zl.XScale.Begin, zl.XScale.End);
            }

            // Y-Axes
            if (zl.YScales.Count > 0)
            {
                foreach (var p in zl.YScales)
                {
                    CustomAxis axis;
                    m_Axes.TryGetValue(p.Key, out axis);
                    if (axis != null)
                    {
                        SetYScaleRange(axis, p.Value.Begin, p.Value.End);
                    }
        	    }
            }

            m_ZoomLevels.Remove(zl);
        }

        /// <summary>
        /// Zooming out maps the current range onto the selected part. The new span is oldSpan² /
        /// selSpan, placed so that the old range sits at the selection's relative position.
        /// Example: old 0..100 with selection 25..75 gives a span of 200 and limits -50..150, in
        /// which 0..100 covers 25%..75%. Empty or reversed spans keep the old limits.
        /// </summary>
        private void CalculateZoomedOutLimits (double oldMin, double oldMax, double selMin, double selMax, out double newMin, out double newMax)
        {
            if (selMin >= selMax || oldMin >= oldMax)
            {
                newMin = oldMin;
                newMax = oldMax;
                return;
            }

            double oldSpan = oldMax - oldMin;
            double selSpan = selMax - selMin;
            double newSpan = oldSpan * oldSpan / selSpan;

            newMin = oldMin - newSpan / oldSpan * (selMin - oldMin);
            newMax = newMin + newSpan;
        }

        /// <summary>
        /// applies zoom to the x axis
        /// </summary>
        /// <param name="screenMinX"></param>
        /// <param name="screenMaxX"></param>
        /// <param name="zoomType"></param>
        /// <param name="zoomlevel"></param>
        private void ZoomXAxes(int screenMinX, int screenMaxX, ZoomType zoomType, ZoomLevel zoomlevel)
        {
            // Turns the rectangle's pixel edges into axis values, zooming out through
            // CalculateZoomedOutLimits when asked. It records the previous range in the undo step,
            // applies the limits and raises AxisScaleChanged.
            Steema.TeeChart.Axis xAxis = this.tChart1.Axes.Bottom;
            if (xAxis == null)
            {
                return;
            }

            double xMin = xAxis.CalcPosPoint(screenMinX);
            double xMax = xAxis.CalcPosPoint(screenMaxX);

            if (zoomType == ZoomType.Out)
            {
                double minNewValue;
                double maxNewValue;
                CalculateZoomedOutLimits(xAxis.Minimum, xAxis.Maximum, xMin, xMax, out minNewValue, out maxNewValue);
                xMin = minNewValue;
                xMax = maxNewValue;
            }

            zoomlevel.AddXZoomEntry(xAxis.Minimum, xAxis.Maximum);

            xAxis.SetMinMax(xMin, xMax);

            int axisKey = this.XAXISKEY;
            if (axisKey == INVALIDID)
            {
                return;
            }

            AxisScaleEventArgs ae = new AxisScaleEventArgs(axisKey, xMin, xMax);
            OnAxisScaleChanged(this, ae);
        }

        /// <summary>
        /// applies zoom to the y axes
        /// </summary>
        /// <param name="screenMinY"></param>
        /// <param name="screenMaxY"></param>
        /// <param name="zoomType"></param>
        /// <param name="zoomlevel"></param>
        private void ZoomYAxes(int screenMinY, int screenMaxY, ZoomType zoomType, ZoomLevel zoomlevel)
        {
            // Collects the distinct vertical axes that carry a series, so axes without curves are
            // left alone.
            ISet<Steema.TeeChart.Axis> yAxes = new HashSet<Steema.TeeChart.Axis>();

            // Get all y-axes
            foreach (BaseLine series in this.tChart1.Series)
            {
                Steema.TeeChart.Axis axis = series.GetVertAxis;
                yAxes.Add(axis);
            }

            // Loop trough the y-axis
            foreach (Steema.TeeChart.Axis axis in yAxes)
            {
                ZoomYAxis(axis, screenMinY, screenMaxY, zoomType, zoomlevel);
            }
        }

        /// <summary>
        /// The previous range is recorded even when the rectangle's top lies outside the axis's
        /// pixel span and nothing changes. The bottom pixel gives the minimum because screen y
        /// grows downward.
        /// </summary>
        private void ZoomYAxis(Steema.TeeChart.Axis axis, int screenMinY, int screenMaxY, ZoomType zoomType, ZoomLevel zoomlevel)
        {
            int axisKey = GetAxisKey(axis);
            zoomlevel.AddYZoomEntry(axisKey, axis.Minimum, axis.Maximum);

            // Do not apply when the zoom is not into the range of the graph
            if (axis.IStartPos > screenMinY || screenMinY > axis.IEndPos)
            {
                return;
            }

            double yMin = axis.CalcPosPoint(screenMaxY);
            double yMax = axis.CalcPosPoint(screenMinY);

            if (zoomType == ZoomType.Out)
            {
                double minNewValue;
                double maxNewValue;
                CalculateZoomedOutLimits(axis.Minimum, axis.Maximum, yMin, yMax, out minNewValue, out maxNewValue);
                yMin = minNewValue;
                yMax = maxNewValue;
            }
            

            axis.SetMinMax(yMin, yMax);

            AxisScaleEventArgs ae = new AxisScaleEventArgs(axisKey, yMin, yMax);
            OnAxisScaleChanged(this, ae);
        }

        /// <summary>
        /// A side shorter than 4 pixels is not zoomed, so a click without a drag changes nothing on
        /// that axis, though the undo step is still pushed. ZoomDirection limits which axes are
        /// touched.
        /// </summary>
        private void ZoomToRectangle(Rectangle rect, ZoomType zoomType)
        {
            FollowMode = false;
            AutoRange = false;

            ZoomLevel zoomlevel = new ZoomLevel();
            if (this.ZoomDirection == ZoomDirection.Both)
            {
                if (rect.Height >= 4)
                {
                    ZoomYAxes(rect.Top, rect.Bottom, zoomType, zoomlevel);
                } 
                if (rect.Width >= 4)
                {
                    ZoomXAxes(rect.Left, rect.Right, zoomType, zoomlevel);
                }
            }
            else if (this.ZoomDirection == ZoomDirection.X)
            {
                if (rect.Width >= 4)
                {
                    ZoomXAxes(rect.Left, rect.Right, zoomType, zoomlevel);
                }
			}
			else if (this.ZoomDirection == ZoomDirection.Y)
			{
			    if (rect.Height >= 4)
			    {
			        ZoomYAxes(rect.Top, rect.Bottom, zoomType, zoomlevel);
			    }
			}
            m_ZoomLevels.Add(zoomlevel);
            this.TeeChart.Draw();
        }

        /// <summary>
        /// Zooming in grows the selection to the plot's inner area, and zooming out shrinks the
        /// area to the selection. The animation lasts 0.2 s and needs the double buffer.
        /// </summary>
        void AnimateZoom(Rectangle rect, ZoomType zoomType)
        {
            if(m_Bufferer == null)
            {
                return;
            }
            Rectangle chartArea = GetDrawArea();
            //remove border
            Rectangle inner = new Rectangle(chartArea.Left + 1,
                                            chartArea.Top + 1,
                                            Math.Max(0, chartArea.Width - 2),
                                            Math.Max(0, chartArea.Height - 2));
            Rectangle src;
            Rectangle dest;
            if(zoomType == ZoomType.In)
            {
                src = rect;
                dest = inner;
            }
            else
            {
                src = inner;
                dest = rect;
            }

            AnimationTools.AnimateFilledRectangle(tChart1.Graphics3D, 
                                                  m_Bufferer,
                                                  src, dest, Color.Gray, DashStyle.Solid, 5,
                                                  TimeSpan.FromSeconds(0.2));
        }

        public event PaintChartEventHandler AfterDrawCompleted;
        protected void OnAfterDrawCompleted(Graphics3D g)
        {
            // Copies the delegate to a local before the null check and the call.
            var eh = AfterDrawCompleted;
            if(eh != null)
            {
                eh(this, g);
            }
        }

        protected virtual void tChart1_AfterDrawCompleted(object sender, Graphics3D g)
        {
            OnAfterDrawCompleted(g);
        }

        /// <summary>
        /// Hands each curve's merged spans and raw slices to the manager's drawer. Curves with
        /// slices but no series are skipped, and nothing is drawn when the drawer has no after-draw
        /// step.
        /// </summary>
        protected void DrawCurveSlices(Graphics3D g)
        {
            ICurveSliceDrawer sliceDrawer = m_CurveSliceMgr.Drawer;
            if(sliceDrawer.NeedsAfterDraw == false)
            {
                return;
            }

            foreach(int curveKey in m_CurveSlices.CurveIDs)
            {
                BaseLine curve;
                if(!m_Curves.TryGetValue(curveKey, out curve))
                {
                    continue;
                }

                var mergedSlices = m_CurveSlices.GetMergedSlicesPerCurve(curveKey);
                var unmergedSlices = m_CurveSlices.GetSlicesPerCurve(curveKey);
                sliceDrawer.DrawCurveSlices(g, mergedSlices, unmergedSlices,
                                            curveKey, curve, this);
                
            }
        }
        
		/// <summary>
		/// Overlays are painted in this order, so scooter labels end up on top of slices, time
		/// captions and color line labels.
		/// </summary>
		protected virtual void tChart1_AfterDraw(object sender, Graphics3D g)
		{
		    DrawCurveSlices(g);
            UpdateXAxisTimeLabels(g);
            UpdateColorLineLabels(g);
            UpdateScooterLabels(g);
		}

		private void tChart1_BeforeDraw(object sender, Graphics3D g)
		{
			// Outside printing and export no legend is drawn, and its height is reset so that
			// margins ignore it.
			if (m_DrawLegend)
			{
				DrawLegend(g);
			}
			else
			{
				m_LegendHeight = 0;
			}
		}

		/// <summary>
		/// Draws a text legend along the chart's bottom for print and export. The count per row is
		/// width / (widest name + 35): an 800-pixel chart with names up to 65 pixels fits 8, so 10
		/// curves need 2 rows and m_LegendHeight = 2 × (text height + 5). Each entry is a short
		/// line in the curve's color followed by its name; rows fill left to right and move down
		/// after n entries.
		/// </summary>
		private void DrawLegend(Graphics3D gg)
		{
			int xl = 0;
	        int height = 0;

            int maxNameWidth = 0;
			
			// Get the font size of the axis drawed
			ChartFont cf = gg.Font;
			bool disposeCf = false;

			if (m_AxisLayOutManager != null)
			{
			    float fontSize = m_AxisLayOutManager.FontSize;

			    if (fontSize > 0)
			    {
                    cf = new ChartFont(tChart1.Chart, new Font(FONT, fontSize));
                    disposeCf = true;
			    }
			}
            
			foreach (int Id in m_Curves.Keys)
			{
			    BaseLine curve;
                m_Curves.TryGetValue(Id, out curve);
                if (curve != null)
                {
                    string name = GetCurveName(Id);
                    height = (int)gg.MeasureString(cf, name).Height;
                    int width = (int)gg.MeasureString(cf, name).Width;
                    if (width > maxNameWidth)
                    {
                        maxNameWidth = width;
                    }
                 }
			}

            int n = gg.Chart.Width/(maxNameWidth + TEXTMARGIN + 30);
            int rowCount = (int)Math.Ceiling((double)m_Curves.Values.Count/(double)n);
            int fontHeight = rowCount*height;

            m_LegendHeight = rowCount*height + rowCount*TEXTMARGIN;

            int extraLegend = n;

			foreach (int Id in m_Curves.Keys)
			{
				BaseLine curve;
                m_Curves.TryGetValue(Id, out curve);
				if (curve != null)
				{
				    string name = GetCurveName(Id);
				    Color color;
				    GetCurveColor(Id, out color);

				    SizeF sizefName = gg.MeasureString(cf, name);
					
				    gg.Brush.Color = color;
				    gg.Pen.Visible = true;
				    gg.Pen.Style = DashStyle.Solid;
				    gg.Pen.Color = color;

				    int fh = gg.Chart.Height - fontHeight - TEXTMARGIN;

                    gg.TextOut(xl + LEGENDLINE + TEXTMARGIN , fh, name);
					
                    gg.Line(xl + TEXTMARGIN, fh + TEXTMARGIN, xl + TEXTMARGIN + LEGENDLINE, fh + TEXTMARGIN);


                    if (extraLegend > 1)
                    {
                        xl = xl + (int)sizefName.Width + TEXTMARGIN + 30;
                        extraLegend--;
                    }
                    else
                    {
                        fontHeight = fontHeight - (int)sizefName.Height;
                        xl = 0;
                        extraLegend = n;
                    }
                }
			}

			if (disposeCf)
			{
			    cf.Dispose();
			}
		}

        /// <summary>
        /// A Closing handler may cancel; otherwise Closed is raised with the same arguments.
        /// </summary>
        protected virtual void m_Close_Click(object sender, EventArgs e)
        {
            CancelEventArgs cea = new CancelEventArgs();
            OnClosing(cea);

            if (cea.Cancel == true)
            {
                return;
            }

            if (this.Closed != null)
            {
                OnClosed(cea);
            }
        }

        protected virtual void OnClosing(CancelEventArgs e)
        {
            if (this.Closing != null)
            {
                 Closing(this, e);
            }
        }

        protected virtual void OnClosed(EventArgs e)
        {
            if (this.Closed != null)
            {
                Closed(this, e);
            }
        }

        protected virtual void OnMinMaximizing(CancelEventArgs e)
        {
            if (this.MinMaximizing != null)
            {
                MinMaximizing(this, e);
            }
        }

        protected virtual void OnMinMaximized(EventArgs e)
        {
            if (this.MinMaximized != null)
            {
                MinMaximized(this, e);
            }
        }

        /// <summary>
        /// Routes the control's own key presses through the shortcut handler before the base
        /// processing.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            tChart1_KeyDown(this, e);
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Runs context menu shortcuts. With Ctrl held and Alt not, the key plus Ctrl is compared
        /// with each item's ShortcutKeys, and the first match is clicked; for example Ctrl+C clicks
        /// an item whose shortcut is Ctrl+C.
        /// </summary>
        private void tChart1_KeyDown(object sender, KeyEventArgs e)
        {
            if (ContextMenu == null || ContextMenu.Items == null)
            {
                return;
            }

            if (!e.Control || e.Alt)
            {
                return;
            }

            foreach (object o in ContextMenu.Items)
            {
                ToolStripMenuItem tsi = o as ToolStripMenuItem;
                Keys keyCode = e.KeyCode;
                if (e.Control)
                {
                    keyCode |= Keys.Control;
                }

                if (tsi != null && keyCode == tsi.ShortcutKeys)
                {
                    tsi.PerformClick();
                    return;
                }

            }
        }
        /// <summary>
        /// Checks if this control is the child of an mdi child form at grand level.
        /// The grand parenting is necessary for split container plotwindows. 100 is the maximum
        /// iteration count for performance reasons.
        /// </summary>
        /// <returns></returns>
        protected bool IsMdiGrandChild()
        {
            // Walks up to 99 ancestors and answers for the first Form found; false when none is
            // found.
            int i = 100;
            Control ctrl = this.Parent;
            while(ctrl != null && --i > 0)
            {
                Form form = ctrl as Form;
                if(form != null)
                {
                    return form.IsMdiChild;
                }
                ctrl = ctrl.Parent;
            }
            return false;
        }

        /// <summary>
        /// Inside an MDI child form the chart keeps all its state, and only the base handler runs.
        /// Otherwise events are unhooked; data, y axes, zoom history and curves are torn down; and
        /// the chart is disposed and set to null.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            //This is a workaround for an unpleasant behaviour of the Dockpanel. 
            //The dockpanel closes its children everytime its layout changes somehow, e.g. when 
            //a user cancels out of a donwload process. At this point we don't want to do anything,
            //but look pretty.
            if(IsMdiGrandChild())
            {
                base.OnHandleDestroyed(e);
                return;
            }

            UnSubScribeEvents();

            ClearDataPoints();
            RemoveAllYaxis();
            foreach (var zl in m_ZoomLevels)
            {
                zl.XScale = null;
                zl.YScales.Clear();
                zl.YScales = null;
            }
            m_ZoomLevels.Clear();
            m_ZoomLevels = null;

            int[] curveIDs = Curves.ToArray();
            foreach (int key in curveIDs)
            {
                ClearDatePoints(key);
                RemoveCurve(key);
            }

            tChart1.Dispose();
            tChart1 = null;
            base.OnHandleDestroyed(e);
        }

        private void SubScribeEvents()
        {
            // Each handler here is removed again in UnSubScribeEvents when the handle is
            // destroyed.
            if (this.tChart1 != null)
            {
                tChart1.PreMouseDown += tChart1_PreMouseDown;
                tChart1.Scroll += tChart1_Scroll;
                tChart1.DoubleClick += tChart1_DoubleClick;
                tChart1.KeyDown += tChart1_KeyDown;
                tChart1.AfterDrawCompleted += tChart1_AfterDrawCompleted;
                tChart1.AfterDraw += tChart1_AfterDraw;
                tChart1.BeforeDraw += tChart1_BeforeDraw;
                tChart1.GetAxisLabel += tChart1_GetAxisLabel;
                tChart1.MouseMove += tChart1_MouseMove;
                tChart1.MouseUp += tChart1_MouseUp;
                if (this.tChart1.ContextMenuStrip != null)
                {
                    this.tChart1.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
                }
            }
        }

        private void UnSubScribeEvents()
        {
            // Detaches the handlers hooked in SubScribeEvents so the disposed chart no longer
            // calls into this control.
            if (this.tChart1 != null)
            {
                
                tChart1.PreMouseDown -= tChart1_PreMouseDown;
                tChart1.Scroll -= tChart1_Scroll;
                tChart1.DoubleClick -= tChart1_DoubleClick;
                tChart1.KeyDown -= tChart1_KeyDown;
                tChart1.AfterDraw -= tChart1_AfterDraw;
                tChart1.BeforeDraw -= tChart1_BeforeDraw;
                tChart1.GetAxisLabel -= tChart1_GetAxisLabel;
                tChart1.MouseMove -= tChart1_MouseMove;
                tChart1.MouseUp -= tChart1_MouseUp;

                
                if (this.tChart1.ContextMenuStrip != null)
                {
                    this.tChart1.ContextMenuStrip.Opening -= ContextMenuStrip_Opening;
                }
            }
        }

        #endregion events
        #region Dispose_and_InitializeComponents

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip m_ContextMenu;
        private CustomTeeChart tChart1;
        private CustomDraw Drawer;
        internal System.Windows.Forms.SplitContainer splitContainerChart;
        private FlowLayoutPanelUnscalable flowLayoutPanelLegend;
        private System.Windows.Forms.ColorDialog colorDialog;

        protected override void Dispose(bool disposing)
        {
            // Releases the implicit scooter, the cached scooter font and the double buffer, and
            // sets each to null.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (m_ImplicitScooter != null)
                {
                    (m_ImplicitScooter as IDisposable)?.Dispose();
                    m_ImplicitScooter = null;
                }
                if(m_ScooterFontCache != null)
                {
                    m_ScooterFontCache.Dispose();
                    m_ScooterFontCache = null;
                }
                if(m_Bufferer != null)
                {
                    m_Bufferer.Dispose();
                    m_Bufferer = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a horizontal split container with the chart and the hidden Drawer
        /// overlay in the upper panel, and the legend flow panel in the fixed-size lower panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeChart));
            this.m_ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.splitContainerChart = new System.Windows.Forms.SplitContainer();
            this.Drawer = new libTeeChart.CustomDraw();
            this.tChart1 = new libTeeChart.CustomTeeChart();
            this.flowLayoutPanelLegend = new libTeeChart.FlowLayoutPanelUnscalable();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerChart)).BeginInit();
            this.splitContainerChart.Panel1.SuspendLayout();
            this.splitContainerChart.Panel2.SuspendLayout();
            this.splitContainerChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ContextMenu
            // 
            this.m_ContextMenu.Name = "m_ContestMenu";
            this.m_ContextMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // splitContainerChart
            // 
            this.splitContainerChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerChart.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerChart.Location = new System.Drawing.Point(0, 0);
            this.splitContainerChart.Name = "splitContainerChart";
            this.splitContainerChart.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerChart.Panel1
            // 
            this.splitContainerChart.Panel1.Controls.Add(this.Drawer);
            this.splitContainerChart.Panel1.Controls.Add(this.tChart1);
            // 
            // splitContainerChart.Panel2
            // 
            this.splitContainerChart.Panel2.Controls.Add(this.flowLayoutPanelLegend);
            this.splitContainerChart.Size = new System.Drawing.Size(962, 690);
            this.splitContainerChart.SplitterDistance = 538;
            this.splitContainerChart.TabIndex = 19;
            // 
            // Drawer
            // 
            this.Drawer.Color = System.Drawing.Color.MidnightBlue;
            this.Drawer.FillRectangle = false;
            this.Drawer.Location = new System.Drawing.Point(378, 17);
            this.Drawer.Name = "Drawer";
            this.Drawer.PenWidth = 2F;
            this.Drawer.Size = new System.Drawing.Size(150, 21);
            this.Drawer.TabIndex = 18;
            this.Drawer.Visible = false;
            // 
            // tChart1
            // 
            this.tChart1.Aspect.ApplyZOrder = false;
            this.tChart1.Aspect.View3D = false;
            this.tChart1.Axes.Bottom.Labels.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Axes.Bottom.Labels.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Axes.Bottom.Title.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Axes.Bottom.Title.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Axes.Depth.Automatic = false;
            this.tChart1.Axes.Depth.AutomaticMaximum = false;
            this.tChart1.Axes.Depth.AutomaticMinimum = false;
            this.tChart1.Axes.Depth.Labels.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Axes.Depth.Labels.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Axes.Depth.Maximum = -0.5;
            this.tChart1.Axes.Depth.Minimum = -0.5;
            this.tChart1.Axes.Depth.Title.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Axes.Depth.Title.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Axes.DepthTop.Automatic = false;
            this.tChart1.Axes.DepthTop.AutomaticMaximum = false;
            this.tChart1.Axes.DepthTop.AutomaticMinimum = false;
            this.tChart1.Axes.DepthTop.Labels.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Axes.DepthTop.Labels.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Axes.DepthTop.Maximum = 0.5;
            this.tChart1.Axes.DepthTop.Minimum = -0.5;
            this.tChart1.Axes.DepthTop.Title.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Axes.DepthTop.Title.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Axes.Left.Automatic = false;
            this.tChart1.Axes.Left.AutomaticMaximum = false;
            this.tChart1.Axes.Left.AutomaticMinimum = false;
            this.tChart1.Axes.Left.Labels.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Axes.Left.Labels.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Axes.Left.Maximum = 0D;
            this.tChart1.Axes.Left.Minimum = 0D;
            this.tChart1.Axes.Left.Title.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Axes.Left.Title.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Axes.Left.Visible = false;
            this.tChart1.Axes.Right.Automatic = false;
            this.tChart1.Axes.Right.AutomaticMaximum = false;
            this.tChart1.Axes.Right.AutomaticMinimum = false;
            this.tChart1.Axes.Right.Labels.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Axes.Right.Labels.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Axes.Right.Maximum = 0D;
            this.tChart1.Axes.Right.Minimum = 0D;
            this.tChart1.Axes.Right.Title.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Axes.Right.Title.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Axes.Right.Visible = false;
            this.tChart1.Axes.Top.Automatic = false;
            this.tChart1.Axes.Top.AutomaticMaximum = false;
            this.tChart1.Axes.Top.AutomaticMinimum = false;
            this.tChart1.Axes.Top.Labels.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Axes.Top.Labels.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Axes.Top.Maximum = 0D;
            this.tChart1.Axes.Top.Minimum = 0D;
            this.tChart1.Axes.Top.Title.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Axes.Top.Title.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Axes.Top.Visible = false;
            this.tChart1.ContextMenuStrip = this.m_ContextMenu;
            this.tChart1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tChart1.Footer.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Footer.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Header.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Header.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Header.Lines = new string[] {
        ""};
            this.tChart1.Legend.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Legend.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Legend.Title.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Legend.Title.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Location = new System.Drawing.Point(0, 0);
            this.tChart1.Name = "tChart1";
            this.tChart1.Panel.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Panel.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Panel.Bevel.Width = 0;
            this.tChart1.Panel.BevelWidth = 0;
            this.tChart1.Size = new System.Drawing.Size(962, 538);
            this.tChart1.SubFooter.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.SubFooter.Bevel.StringColorTwo = "FF808080";
            this.tChart1.SubHeader.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.SubHeader.Bevel.StringColorTwo = "FF808080";
            this.tChart1.TabIndex = 1;
            this.tChart1.Walls.Back.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Walls.Back.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Walls.Bottom.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Walls.Bottom.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Walls.Left.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Walls.Left.Bevel.StringColorTwo = "FF808080";
            this.tChart1.Walls.Right.Bevel.StringColorOne = "FFFFFFFF";
            this.tChart1.Walls.Right.Bevel.StringColorTwo = "FF808080";
            // 
            // flowLayoutPanelLegend
            // 
            this.flowLayoutPanelLegend.AutoScroll = true;
            this.flowLayoutPanelLegend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelLegend.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelLegend.Name = "flowLayoutPanelLegend";
            this.flowLayoutPanelLegend.Size = new System.Drawing.Size(962, 148);
            this.flowLayoutPanelLegend.TabIndex = 0;
            // 
            // TimeChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerChart);
            this.Name = "TimeChart";
            this.Size = new System.Drawing.Size(962, 690);
            this.splitContainerChart.Panel1.ResumeLayout(false);
            this.splitContainerChart.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerChart)).EndInit();
            this.splitContainerChart.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Dispose_and_InitializeComponents

        #region IChartControl Members


        /// <summary>
        /// Forwards the interface's drag events to this control's own DragEnter and DragDrop.
        /// </summary>
        event DragEventHandler IChartControl.DragEnter
        {
            add { this.DragEnter += value; }
            remove { this.DragEnter -= value; }
        }

        /// <summary>
        /// Forwards the interface's drag events to this control's own DragEnter and DragDrop.
        /// </summary>
        event DragEventHandler IChartControl.DragDrop
        {
            add { this.DragDrop += value; }
            remove { this.DragDrop -= value; }
        }

        #endregion

        #region private class CompareAxis
        /// <summary>
        /// Matches by reference, for the map's first-key lookup: 0 for the same axis instance and
        /// -1 for any other.
        /// </summary>
        class CompareAxis : ICompareSingle<CustomAxis>
        {
            readonly Steema.TeeChart.Axis m_axis;

            public CompareAxis(Steema.TeeChart.Axis axis)
            {
                m_axis = axis;
            }

            public int Compare(CustomAxis val)
            {
                if (val == m_axis)
                {
                    return 0;
                }

                return -1;
            }
        }

        #endregion

        /// <summary>
        /// Connects ZoomRectAction to this chart. It bounds the rectangle and applies the zoom with
        /// the zoom type chosen at mouse down.
        /// </summary>
        protected class ZoomHandler : IZoomHandler
        {
            readonly TimeChart m_Chart;
            private readonly DALRIREX.Chart.ZoomType m_ZoomType;

            public ZoomHandler(TimeChart chart, DALRIREX.Chart.ZoomType zoomType)
            {
                if(chart == null)
                {
                    throw new ArgumentNullException("chart");
                }
                
                m_Chart = chart;
                this.m_ZoomType = zoomType;
            }

            /// <summary>
            /// Unstacked charts allow the whole plot area. Stacked charts confine the rectangle to
            /// the band of the visible y axis under the press, and fall back to the plot area.
            /// </summary>
            public Rectangle GetZoomScreenLimits(Point initialPoint)
            {
                Rectangle drawArea = m_Chart.GetDrawArea();
                if(!m_Chart.Stacked)
                {
                    return drawArea;
                }

                foreach(int axisKey in m_Chart.GetAllVisibleAxis())
                {
                    CustomAxis axis;
                    if(m_Chart.m_Axes.TryGetValue(axisKey, out axis) && axis.IStartPos <= initialPoint.Y &&
                       initialPoint.Y <= axis.IEndPos)
                    {
                        return new Rectangle(drawArea.Left, axis.IStartPos,
                                             drawArea.Width, axis.IEndPos - axis.IStartPos);
                    }
                }

                return drawArea;
            }

            public ZoomDirection ZoomDirection
            {
                get { return m_Chart.ZoomDirection; }
            }

            /// <summary>
            /// Forwards to the chart's zoom, which also pushes an undo step and redraws.
            /// </summary>
            public void ZoomToRectangle(Rectangle rect)
            {
                m_Chart.ZoomToRectangle(rect, this.m_ZoomType);
            }
        }

        /// <summary>
        /// A time zone with zero offset and no daylight saving, used as the default m_TimeZone.
        /// </summary>
        [Serializable]
        class UTCTimeZone : TimeZone
        {
            private readonly string c_Name = "Universal Time";
            public UTCTimeZone()
            {
            }

            /// <summary>
            /// All instances compare equal, which matches GetHashCode, since that depends only on
            /// the fixed name.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }
                return obj.GetType() == typeof(UTCTimeZone);
            }

            public override string DaylightName
            {
                get { return c_Name; }
            }

            public override string StandardName
            {
                get { return c_Name; }
            }

            /// <summary>
            /// Reports a zero-length daylight period with no shift, placed late in the given year.
            /// </summary>
            public override DaylightTime GetDaylightChanges(int year)
            {
                DateTime en = new DateTime(year, 12, 30);
                return new DaylightTime(en, en, TimeSpan.Zero);
            }

            public override TimeSpan GetUtcOffset(DateTime time)
            {
                return TimeSpan.Zero;
            }

            public override bool IsDaylightSavingTime(DateTime time)
            {
                return false;
            }

            /// <summary>
            /// Keeps the ticks and only relabels the kind, so displayed times equal the stored
            /// values.
            /// </summary>
            public override DateTime ToLocalTime(DateTime time)
            {
                return new DateTime(time.Ticks, DateTimeKind.Local);
            }

            public override string ToString()
            {
                return "TZ: " + StandardName;
            }

            public override int GetHashCode()
            {
                return StandardName.GetHashCode();
            }

            /// <summary>
            /// Keeps the ticks and only relabels the kind as UTC.
            /// </summary>
            public override DateTime ToUniversalTime(DateTime time)
            {
                return new DateTime(time.Ticks, DateTimeKind.Utc);
            }
        }

    }
}
