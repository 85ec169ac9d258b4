using DALRIREX.Chart;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

namespace libTeeChart
{
	/// <summary>
	/// CurveSlice implementation
	/// </summary>
    public class CustomCurveSliceFacade : ICurveSlice
    {
        private readonly CustomCurveSlice m_Ccs;
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomCurveSliceFacade"/> class.
        /// </summary>
        public CustomCurveSliceFacade(TChart chart, BaseLine curve)
        {
            // Creating the facade registers a new RectangleTool on the chart; the curve is
            // optional.
            m_Ccs = new CustomCurveSlice(chart);
            if (curve != null)
            {
                m_Ccs.Curve = curve;
            }
        }

        #region Implements ICurveSlice

        /// <summary>
        /// Gets the curve.
        /// </summary>
        /// <value>The curve.</value>
        public BaseLine Curve
        {
            get
            {
                return this.m_Ccs.Curve;
            }
        }

        /// <summary>
        /// Gets or sets the start.
        /// </summary>
        /// <value>The begin time.</value>
        public double Start
        {
            get
            {
                return this.m_Ccs.Start;
            }

            set
            {
                this.m_Ccs.Start = value;
            }
        }

        /// <summary>
        /// Gets or sets the end.
        /// </summary>
        /// <value>The end time.</value>
        public double End
        {
            get
            {
                return this.m_Ccs.End;
            }

            set
            {
                this.m_Ccs.End = value;
            }
        }

        /// <summary>
        /// Indicates whether or not the Item should be visible in the Tchart or not.
        /// </summary>
        public bool Visible
        {
            get
            {
                return this.m_Ccs.Visible;
            }

            set
            {
                this.m_Ccs.Visible = value;
            }
        }

        /// <summary>
        /// Gets the Properties of the CurveSlice
        /// </summary>
        /// <returns>the collected Properties</returns>
        public SliceProperties GetProperties()
        {
            return new SliceProperties(this.m_Ccs.Start, this.m_Ccs.End,
                this.m_Ccs.Color, this.m_Ccs.PenColor, this.m_Ccs.PenWidth, 
                this.m_Ccs.FillStyle, this.m_Ccs.Transparency);
        }

        /// <summary>
        /// Sets the properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public void SetProperties(SliceProperties properties) 
        {
            // Start and End each raise CurveSliceChanged, so the first event still carries the
            // previous End.
            this.m_Ccs.Start = properties.BeginTime;
            this.m_Ccs.End = properties.EndTime;
            this.m_Ccs.Color = properties.FillColor;
            this.m_Ccs.Transparency = properties.Transparency;
            this.m_Ccs.FillStyle = properties.FillStyle;
            this.m_Ccs.Solid = properties.Solid;
            this.m_Ccs.PenWidth = properties.PenWidth;
            this.m_Ccs.PenColor = properties.PenColor;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Cleanup()
        {
            // Removes the tool from the chart's tool list.
            this.m_Ccs.Cleanup();
        }
        #endregion
    }
}
