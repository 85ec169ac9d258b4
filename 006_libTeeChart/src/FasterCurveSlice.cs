using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DALRIREX.Chart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace libTeeChart
{
    /// <summary>
    /// Slice-Info for performance-reasons
    /// </summary>
    public class FasterCurveSlice : ICurveSlice
    {
        /// <summary>
        /// Holds only the values of a slice; the shading itself is painted by
        /// FasterCurveSliceDrawer, so every visible change just invalidates the chart.
        /// </summary>
        private readonly CustomTeeChart m_Chart;
        private readonly BaseLine m_Curve;
        private double m_Start;
        private double m_End;
        private bool m_Visible;

        private Color m_PenColor;
        private int m_PenWidth;
        private Color m_FillColor;
        private HatchStyle? m_FillStyle;
        private int m_Transparency;

        /// <summary>
        /// Initializes a new instance of the <see cref="FasterCurveSlice"/> class. 
        /// </summary>
        public FasterCurveSlice(CustomTeeChart chart, BaseLine curve)
        {
            if (chart == null) { throw new ArgumentNullException("chart"); }
            // A null curve is accepted; a non-null curve must belong to this chart, checked
            // through its Chart.Parent.
            if (curve != null && curve.Chart.Parent != chart)
            {
                throw new ArgumentException("curve is not contained by the provided chart");
            }
            this.m_Chart = chart;
            this.m_Curve = curve;
            // Both bounds start at Double.MinValue, an empty range at the far left, until they are
            // set.
            this.m_Start = Double.MinValue;
            this.m_End = Double.MinValue;
            this.m_Visible = true;
            this.InitDrawingStyle();
        }

        private void InitDrawingStyle()
        {
            this.m_PenColor = Color.Black;
            this.m_PenWidth = 1;
            this.m_FillColor = Color.Transparent;
            this.m_FillStyle = HatchStyle.Percent50;
            this.m_Transparency = 70;
        }

        /// <summary>
        /// Gets the curve.
        /// </summary>
        /// <value>The curve.</value>
        public BaseLine Curve
        {
            get { return this.m_Curve; }
        }

        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        /// <value>The beginning of the Slice.</value>
        public double Start
        {
            get
            {
                return this.m_Start;
            }
            set
            {
                // Unchanged values return early to avoid a needless repaint.
                if (this.m_Start == value) { return; }
                this.m_Start = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the end time.
        /// </summary>
        public double End
        {
            get
            {
                return this.m_End;
            }
            set
            {
                if (this.m_End == value) { return; }
                this.m_End = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Indicates whether or not the Item should be visible in the Tchart or not.
        /// </summary>
        public bool Visible
        {
            get
            {
                return this.m_Visible;
            }
            set
            {
                if (this.m_Visible == value) { return; }
                this.m_Visible = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets the <see cref="SliceProperties" /> of the CurveSlice.
        /// </summary>
        /// <returns>The <see cref="SliceProperties" /></returns>
        public SliceProperties GetProperties()
        {
            // Reports an ordered range even when Start is greater than End; the stored fields are
            // left as set.
            double start = Math.Min(this.m_Start, this.m_End);
            double end = Math.Max(this.m_Start, this.m_End);
            // A null fill style stands for a solid fill, so the overload without a hatch style is
            // used.
            if (this.m_FillStyle.HasValue)
            {
                return new SliceProperties(start, end,
                    this.m_FillColor, this.m_PenColor, this.m_PenWidth, this.m_FillStyle.Value, this.m_Transparency);
            }
            else
            {
                return new SliceProperties(start, end,
                    this.m_FillColor, this.m_PenColor, this.m_PenWidth, this.m_Transparency);
            }
        }

        /// <summary>
        /// Sets the properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public void SetProperties(SliceProperties properties)
        {
            // The Start and End setters invalidate on their own; the style fields are compared
            // afterwards so they cause at most one more repaint.
            this.Start = properties.BeginTime;
            this.End = properties.EndTime;
            var pc = this.m_PenColor;
            var pw = this.m_PenWidth;
            var fc = this.m_FillColor;
            var fs = this.m_FillStyle;
            var tr = this.m_Transparency;
            this.m_PenColor = properties.PenColor;
            this.m_PenWidth = properties.PenWidth;
            this.m_FillColor = properties.FillColor;
            if (properties.Solid)
            {
                // Solid drops the hatch style, which makes GetProperties report a solid slice
                // again.
                this.m_FillStyle = null;
            }
            else
            {
                this.m_FillStyle = properties.FillStyle;
            }
            this.m_Transparency = properties.Transparency;

            if (pc != m_PenColor ||
                pw != m_PenWidth ||
                fc != m_FillColor ||
                fs != m_FillStyle ||
                tr != m_Transparency)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Cleanup()
        {
            //do nothing
        }

        /// <summary>
        /// Invalidate the chart.
        /// </summary>
        protected void Invalidate()
        {
            this.m_Chart.Invalidate();
        }
    }

    /// <summary>
    /// Effective Slice-drawer
    /// </summary>    
    public class FasterCurveSliceDrawer : ICurveSliceDrawer
    {
        /// <summary>
        /// Gets a value indicating whether [needs after draw].
        /// </summary>
        /// <value><c>true</c> if [needs after draw]; otherwise, <c>false</c>.</value>
        public bool NeedsAfterDraw
        {
            // This drawer paints after the chart is drawn.
            get { return true; }
        }
       
        /// <summary>
        /// Draws the curve slices.
        /// </summary>
        /// <param name="g">The graphics.</param>
        /// <param name="plainSlices">The plain slices.</param>
        /// <param name="curveSlices">The curve slices.</param>
        /// <param name="curveId">The curve identifier.</param>
        /// <param name="curve">The curve.</param>
        /// <param name="chart">The chart.</param>
        public void DrawCurveSlices(Graphics3D g, IReadOnlyList<TimeChart.PlainSlice> plainSlices,
            IReadOnlyList<ICurveSlice> curveSlices, int curveId, BaseLine curve, TimeChart chart)
        {
            // Merges neighbouring slices into single filled rectangles between the vertical axis
            // limits.
            if (plainSlices.Count == 0)
            {
                return;
            }

            Steema.TeeChart.Axis xAxis = curve.GetHorizAxis;
            Steema.TeeChart.Axis yAxis = curve.GetVertAxis;
            // Y pixels grow downward, so the axis maximum gives the top.
            int top = yAxis.CalcYPosValue(yAxis.Maximum);
            int bottom = yAxis.CalcYPosValue(yAxis.Minimum);
            // One brush per call, coloured after the curve.
            using (Brush brush = this.CreateBrush(curve))
            {
                for (int i = 0; i < plainSlices.Count; )
                {
                    TimeChart.PlainSlice plainSlice = plainSlices[i];
                    double start = plainSlice.Start;
                    double end = plainSlice.End;
                    int left = xAxis.CalcXPosValue(start);
                    // Returns at the first slice starting right of the axis end, so any later
                    // slices are treated as lying further right.
                    if (left > xAxis.IEndPos)
                    {
                        return;
                    }
                    int right = xAxis.CalcXPosValue(end);
                    int j;

                    // A following slice is joined when its start pixel is at most one past the
                    // current right edge. Example: right 100 joins a slice starting at 101 but not
                    // one at 102.
                    for (j = i + 1; j < plainSlices.Count; j++)
                    {
                        TimeChart.PlainSlice currSlice = plainSlices[j];
                        if (xAxis.CalcXPosValue(currSlice.Start) > right + 1)
                        {
                            //not joinable => stop iterating
                            break;
                        }
                        else
                        {
                            //joinable => update end
                            end = currSlice.End;
                            right = xAxis.CalcXPosValue(end);
                        }
                    }
                    //update loop-counter
                    i = j;

                    // Runs that end left of the axis are skipped; the others are clamped to the
                    // axis pixel range.
                    if (right >= xAxis.IStartPos)
                    {
                        if (left < xAxis.IStartPos)
                        {
                            left = xAxis.IStartPos;
                        }
                        if (right > xAxis.IEndPos)
                        {
                            right = xAxis.IEndPos;
                        }
                        // Filled one pixel inside top and bottom, and the width includes the right
                        // pixel. Example: top 20, bottom 220, left 50, right 60 gives y 21, height
                        // 198, width 11.
                        g.FillRectangle(brush, left, top + 1, right - left + 1, bottom - 1 - (top + 1) + 1);
                    }
                }
            }
        }


        /// <summary>
        /// Creates the brush.
        /// </summary>
        /// <param name="curve">The curve.</param>
        /// <returns>The the brush corresponding to the curve properties</returns>
        protected Brush CreateBrush(BaseLine curve)
        {            
            // Example: transparency 70 gives alpha 30 * 255 / 100 = 76 in integer arithmetic.
            int transparency = 70;// is 'per-cent transparency' -> alpha = (100 - transparency) * 255 / 100
            return new SolidBrush(Color.FromArgb((100 - transparency) * 255 / 100, curve.Color));
        }
    }

    /// <summary>
    /// Manager for FasterCurveSlices; provides optimized drawer too
    /// </summary>    
    public class FasterCurveSliceManager : ICurveSliceManager
    {
        private FasterCurveSliceDrawer m_Drawer;
        /// <summary>
        /// Initializes a new instance of the <see cref="FasterCurveSliceManager"/> class.
        /// </summary>
        public FasterCurveSliceManager()
        {
            this.m_Drawer = new FasterCurveSliceDrawer();
        }

        /// <summary>
        /// Creates a curve slice.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <param name="curve">The curve.</param>
        /// <returns>The new curve slice</returns>
        public ICurveSlice CreateCurveSlice(CustomTeeChart chart, BaseLine curve)
        {
            return new FasterCurveSlice(chart, curve);
        }

        /// <summary>
        /// Gets the drawer.
        /// </summary>
        public ICurveSliceDrawer Drawer
        {
            get { return this.m_Drawer; }
        }       
    }
}
