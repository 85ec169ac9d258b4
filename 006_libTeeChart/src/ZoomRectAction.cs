using System;
using DALRIREX.Chart;

namespace libTeeChart
{
    /// <summary>
    /// Zoom action.
    /// </summary>
    public class ZoomRectAction : RectAction
    {
        /// <summary>
        /// The zoomer
        /// </summary>
        protected IZoomHandler m_zoomer;

        /// <summary>
        /// Initializes a new instance of the <see cref="ZoomRectAction"/> class.
        /// </summary>
        /// <param name="painter">The painter.</param>
        /// <param name="chart">The chart.</param>
        /// <param name="zoomer">The zoomer.</param>
        /// <param name="mouseButtons">The mouse buttons.</param>
        /// <exception cref="System.ArgumentNullException">zoomer</exception>
        public ZoomRectAction(CustomDraw painter, CustomTeeChart chart, IZoomHandler zoomer, 
            System.Windows.Forms.MouseButtons mouseButtons)
            : base(painter, chart, mouseButtons)
        {
            // The zoomer supplies both the selection limits and the zoom itself, so it is
            // required.
            if (zoomer == null)
            {
                throw new ArgumentNullException("zoomer");
            }
            m_zoomer = zoomer;
        }

        /// <summary>
        /// Converts to rect type.
        /// </summary>
        /// <param name="zoomDir">The zoom dir.</param>
        /// <returns>
        /// The rect type matching the zoom direction
        /// </returns>
        public static RectType FromZoomDirection(ZoomDirection zoomDir)
        {
            // A horizontal zoom selects along X only, so the rectangle spans the full height; a
            // vertical zoom spans the full width; any other direction gives a free rectangle.
            switch (zoomDir)
            {
                case ZoomDirection.X:
                    return RectType.FullHeight;
                case ZoomDirection.Y:
                    return RectType.FullWidth;
                default:
                    return RectType.Normal;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZoomRectAction"/> class.
        /// </summary>
        /// <param name="bufferer">The bufferer.</param>
        /// <param name="chart">The chart.</param>
        /// <param name="zoomer">The zoomer.</param>
        /// <param name="mouseButtons">The mouse buttons.</param>
        public ZoomRectAction(DoubleBufferer bufferer, CustomTeeChart chart, IZoomHandler zoomer,
            System.Windows.Forms.MouseButtons mouseButtons)
            :
            base(bufferer, chart, FromZoomDirection(zoomer.ZoomDirection), mouseButtons)
        {
            if (zoomer == null)
            {
                throw new ArgumentNullException("zoomer");
            }

            m_zoomer = zoomer;
        }

        /// <summary>
        /// Gets the selection limits.
        /// </summary>
        /// <param name="initialPoint">The initial point.</param>
        /// <returns>The constrained by the intial point rectangle</returns>
        protected override System.Drawing.Rectangle GetSelectionLimits(System.Drawing.Point initialPoint)
        {
            // The selection is clamped to the limits the zoomer derives from the press point, not
            // to the whole plot area.
            return m_zoomer.GetZoomScreenLimits(initialPoint);
        }

        /// <summary>
        /// Ends the action: clears the rectangle and zooms to it.
        /// </summary>
        /// <param name="screenPos">The screen position.</param>
        public override void OnEndAction(System.Drawing.Point screenPos)
        {
            // The outline is removed first; the zoom rectangle is then rebuilt from the release
            // point with the same clamping that was used while dragging.
            this.ClearRectangle();
            var rect = MakeRectangle(m_startPos, screenPos);
            m_zoomer.ZoomToRectangle(rect);
        }
    }
}
