using System.Collections.Generic;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace libTeeChart
{    
    /// <summary>
    /// Facade for slice-drawing... alle the drawing is already done by the drawer of the <c>CurveSliceFacade</c>
    /// </summary>
    public class CustomCurveSliceDrawer : ICurveSliceDrawer
    {
        /// <summary>
        /// Gets a value indicating whether [needs after draw].
        /// </summary>
        /// <value><c>true</c> if [needs after draw]; otherwise, <c>false</c>.</value>
        public bool NeedsAfterDraw {
            // Returns false because each CustomCurveSlice is a chart tool that positions and
            // paints itself.
            get { return false; }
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
            //alle the drawing is alrady done by the CurveSliceFacade
        }
    }

    /// <summary>
    /// Provider for slice-drawers. The drawing is done by the CurveSliceFacade, 
    /// so there is no need implementing a drawer-logic here.
    /// </summary>
    public class CustomCurveSliceManager : ICurveSliceManager
    {
        private readonly CustomCurveSliceDrawer m_Drawer;
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomCurveSliceManager"/> class.
        /// </summary>
        public CustomCurveSliceManager()
        {
            // A single stateless drawer is shared by all slices of this manager.
            this.m_Drawer = new CustomCurveSliceDrawer();
        }

        /// <summary>
        /// Creates a curve slice.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <param name="curve">The curve.</param>
        /// <returns>The new curve slice</returns>
        public ICurveSlice CreateCurveSlice(CustomTeeChart chart, BaseLine curve)
        {
            // Each slice becomes its own chart tool, created and registered when the facade is
            // constructed.
            return new CustomCurveSliceFacade(chart, curve);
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
