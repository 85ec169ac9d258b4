using System;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

namespace libTeeChart
{
    /// <summary>
    /// Abstract action start to build an rectangle an draw it either with an TeeChart own painter or with an Doublebufferer
    /// </summary>
    public abstract class RectAction : CustomMouseAction, ITempRenderer
    {
        /// <summary>
        /// The startposition
        /// </summary>
        protected Point m_startPos;

        /// <summary>
        /// Rectangle painter
        /// </summary>
        private readonly CustomDraw m_Painter;

        /// <summary>
        /// The bufferer
        /// </summary>
        private readonly DoubleBufferer m_Bufferer;

        /// <summary>
        /// The chart
        /// </summary>
        private readonly CustomTeeChart m_Chart;

        /// <summary>
        /// The type of the rect
        /// </summary>
        private readonly RectType m_RectType;

        /// <summary>
        /// The clip rectangle
        /// </summary>
        private Rectangle m_ClipRectangle;

        /// <summary>
        /// The last drawn rectangle
        /// </summary>
        private Rectangle? m_LastRect;


        /// <summary>
        /// Initializes a new instance of the <see cref="RectAction"/> class.
        /// </summary>
        /// <param name="painter">The painter.</param>
        /// <param name="chart">The chart.</param>
        /// <param name="mouseButtons">The mouse buttons.</param>
        /// <exception cref="System.ArgumentNullException">painter</exception>
        public RectAction(CustomDraw painter, CustomTeeChart chart, MouseButtons mouseButtons)
            : base(null, mouseButtons)
        {
            // This constructor selects painter mode: the bufferer stays null and the rect type is
            // always Normal, so the outline follows both drag points.
            if (painter == null)
            {
                throw new ArgumentNullException("painter");
            }
            if (chart == null)
            {
                throw new ArgumentNullException("chart");
            }
            // Exactly one of m_Painter and m_Bufferer is set by any constructor, which is why
            // every drawing path checks both for null.
            this.m_Painter = painter;
            this.m_Bufferer = null;
            this.m_Chart = chart;
            this.m_RectType = RectType.Normal;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RectAction"/> class.
        /// </summary>
        /// <param name="bufferer">The bufferer.</param>
        /// <param name="chart">The chart.</param>
        /// <param name="mouseButtons">The mouse buttons.</param>
        public RectAction(
            DoubleBufferer bufferer, CustomTeeChart chart, MouseButtons mouseButtons)
            : this(bufferer, chart, RectType.Normal, mouseButtons)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RectAction"/> class.
        /// </summary>
        /// <param name="bufferer">The bufferer.</param>
        /// <param name="chart">The chart.</param>
        /// <param name="rectType">Type of the rect.</param>
        /// <param name="mouseButtons">The mouse buttons.</param>
        /// <exception cref="System.ArgumentNullException">
        /// bufferer
        /// or
        /// chart
        /// </exception>
        public RectAction(DoubleBufferer bufferer, CustomTeeChart chart, RectType rectType, MouseButtons mouseButtons)
            : base(null, mouseButtons)
        {
            // This constructor selects bufferer mode: m_Painter stays null, so DrawRectangle does
            // nothing and the outline is drawn and erased only through the ITempRenderer members.
            if (bufferer == null)
            {
                throw new ArgumentNullException("bufferer");
            }
            if (chart == null)
            {
                throw new ArgumentNullException("chart");
            }
            this.m_Painter = null;
            this.m_Bufferer = bufferer;
            this.m_Chart = chart;
            this.m_RectType = rectType;
        }

        #region implement CustomMouseAction

        /// <summary>
        /// Called when action starts initiate the drawing process
        /// </summary>
        /// <param name="screenPos">The initial screen position.</param>
        public override void OnStartAction(Point screenPos)
        {
            // Every later rectangle of this drag is anchored at this point, so it must be stored
            // before any OnAction or Render call.
            m_startPos = screenPos;
            if (m_Painter != null)
            {
                m_Painter.Visible = true;
            }

            // The clip region is computed once, at the start point, and MakeRectangle clamps
            // against it for the whole drag.
            this.m_ClipRectangle = this.GetSelectionLimits(screenPos);
        }

        #endregion implement CustomMouseAction

        /// <summary>
        /// Gets the chart.
        /// </summary>
        /// <value>The chart.</value>
        protected CustomTeeChart Chart
        {
            get { return m_Chart; }
        }

        /// <summary>
        /// Gets the painter.
        /// </summary>
        /// <value>The painter.</value>
        protected CustomDraw Painter
        {
            get { return m_Painter; }
        }

        /// <summary>
        /// Gets the bufferer.
        /// </summary>
        /// <value>The bufferer.</value>
        protected DoubleBufferer Bufferer
        {
            get { return m_Bufferer; }
        }

        /// <summary>
        /// Gets the selection limits.
        /// </summary>
        /// <param name="initialPoint">The initial point.</param>
        /// <returns>the constrained region derived from the initial point</returns>
        protected virtual Rectangle GetSelectionLimits(Point initialPoint)
        {
            // By default the selection may cover the whole plot area of the chart.
            return this.m_Chart.Chart.ChartRect;
        }

        /// <summary>
        /// Makes the rectangle.
        /// </summary>
        /// <param name="p1">The p1.</param>
        /// <param name="p2">The p2.</param>
        /// <returns>The rectangle derived by the two points</returns>
        protected Rectangle MakeRectangle(Point p1, Point p2)
        {
            // Builds the normalised rectangle between two points, clamped to the clip region, or
            // stretched across the plot area for FullWidth and FullHeight.
            Rectangle chartRectangle = this.m_Chart.Chart.ChartRect;
            int left, right;
            if (this.m_RectType == RectType.FullWidth)
            {
                // FullWidth ignores both X coordinates and spans the plot area inset by one pixel;
                // Math.Max keeps right from falling below left when the plot area is under two
                // pixels wide. Example: ChartRect Left 10, Right 200 gives left 11, right 199.
                left = chartRectangle.Left + 1;
                right = Math.Max(left, chartRectangle.Right - 1);
            }
            else
            {
                // Min and Max make a drag in any direction yield the same rectangle before
                // clamping to the clip region.
                left = Math.Min(p1.X, p2.X);
                right = Math.Max(p1.X, p2.X);
                if (left < m_ClipRectangle.Left)
                {
                    left = m_ClipRectangle.Left;
                }
                if (right > m_ClipRectangle.Right)
                {
                    right = m_ClipRectangle.Right;
                }
            }
            int top, bottom;
            if (this.m_RectType == RectType.FullHeight)
            {
                // FullHeight is the vertical counterpart: Y coordinates are ignored and the plot
                // area height, inset by one pixel, is used.
                top = chartRectangle.Top + 1;
                bottom = Math.Max(top, chartRectangle.Bottom - 1);
            }
            else
            {
                top = Math.Min(p1.Y, p2.Y);
                bottom = Math.Max(p1.Y, p2.Y);
                if (top < m_ClipRectangle.Top)
                {
                    top = m_ClipRectangle.Top;
                }
                if (bottom > m_ClipRectangle.Bottom)
                {
                    bottom = m_ClipRectangle.Bottom;
                }
            }

            // Example in Normal mode with a wide clip region: p1 (50,80) and p2 (20,30) give
            // Rectangle(20, 30, 30, 50).
            return new Rectangle(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Clears the rectangle.
        /// </summary>
        protected void ClearRectangle()
        {
            // Hides the outline in whichever mode this instance was built for.
            if (m_Painter != null)
            {
                m_Painter.Visible = false;
            }

            if (m_Bufferer != null)
            {
                this.ClearRectangle(m_Bufferer);
            }
        }

        /// <summary>
        /// Clears the rectangle.
        /// </summary>
        /// <param name="bufferer">The bufferer.</param>
        protected void ClearRectangle(DoubleBufferer bufferer)
        {
            if (bufferer == null)
            {
                throw new ArgumentNullException("bufferer");
            }

            // m_LastRect is set only by Render, so null means no outline is on screen.
            if (!m_LastRect.HasValue)
            {
                //no rect drawn -> do no try to clear
                return;
            }

            var rect = m_LastRect.Value;
            //workaround for restore not including bottom and right line
            rect.Width += 1;
            rect.Height += 1;
            bufferer.Restore(rect);
            //mark no rectangle drawn due to erase
            m_LastRect = null;
        }

        /// <summary>
        /// Selects the unused hor line.
        /// </summary>
        /// <param name="oldLeft">The old left.</param>
        /// <param name="oldRight">The old right.</param>
        /// <param name="oldY">The old y.</param>
        /// <param name="newLeft">The new left.</param>
        /// <param name="newRight">The new right.</param>
        /// <param name="newY">The new y.</param>
        /// <param name="eraseTL">The erase tl.</param>
        /// <param name="eraseBR">The erase br.</param>
        protected static void SelectUnusedHorLine(
            int oldLeft, int oldRight, int oldY,
            int newLeft, int newRight, int newY,
            out Point? eraseTL, out Point? eraseBR)
        {
            //Y-position changed -> erase old line
            if (oldY != newY)
            {
                // Returns the stretch of the old horizontal edge that the new edge no longer
                // covers; a null eraseTL means nothing is to be restored.
                eraseTL = new Point(
                    oldLeft,
                    oldY);
                eraseBR = new Point(
                    oldRight,
                    oldY);
                return;
            }

            //same y pos; left edge unchanged, new right > old right -> nothing to erase
            //but active refresh!
            if (oldLeft == newLeft)
            {
                if (oldRight < newRight)
                {
                    eraseTL = null; eraseBR = null;
                    return;
                }

                // Left end kept, right end pulled back: restores newRight..oldRight. Example: old
                // 10..50, new 10..30 restores 30..50, including the new edge's end pixel.
                eraseTL = new Point(
                    newRight,
                    oldY);
                eraseBR = new Point(
                    oldRight,
                    oldY);
                return;
            }

            //same y pos; right edge unchanged, new left < old left -> nothing to erase
            //but active refresh!
            if (oldRight == newRight)
            {
                if (oldLeft > newLeft)
                {
                    eraseTL = null;
                    eraseBR = null;
                    return;
                }

                // Right end kept, left end pulled in: restores oldLeft..newLeft.
                eraseTL = new Point(
                    oldLeft,
                    oldY);
                eraseBR = new Point(
                    newLeft,
                    oldY);
                return;
            }

            //unknown case -> erase all
            eraseTL = new Point(
                oldLeft,
                oldY);
            eraseBR = new Point(
                oldRight,
                oldY);
        }

        /// <summary>
        /// Selects the unused vert line.
        /// </summary>
        /// <param name="oldX">The old x.</param>
        /// <param name="oldTop">The old top.</param>
        /// <param name="oldBottom">The old bottom.</param>
        /// <param name="newX">The new x.</param>
        /// <param name="newTop">The new top.</param>
        /// <param name="newBottom">The new bottom.</param>
        /// <param name="eraseTL">The erase tl.</param>
        /// <param name="eraseBR">The erase br.</param>
        protected static void SelectUnusedVertLine(
            int oldX, int oldTop, int oldBottom,
            int newX, int newTop, int newBottom,
            out Point? eraseTL, out Point? eraseBR)
        {
            //X-position changed -> erase old line
            if (oldX != newX)
            {
                // Vertical counterpart of SelectUnusedHorLine: returns the stretch of the old
                // vertical edge that the new edge no longer covers.
                eraseTL = new Point(
                    oldX,
                    oldTop);
                eraseBR = new Point(
                    oldX,
                    oldBottom);
                return;
            }

            //same x pos; top edge unchanged, new bottom > old bottom -> nothing to erase
            //but active refresh!
            if (oldTop == newTop)
            {
                if (oldBottom < newBottom)
                {
                    eraseTL = null;
                    eraseBR = null;
                    return;
                }

                // Top kept, bottom pulled up: restores newBottom..oldBottom.
                eraseTL = new Point(
                    oldX,
                    newBottom);
                eraseBR = new Point(
                    oldX,
                    oldBottom);
                return;
            }

            //same x pos; bottom edge unchanged, new top < old top -> nothing to erase
            //but active refresh!
            if (oldBottom == newBottom)
            {
                if (oldTop > newTop)
                {
                    eraseTL = null;
                    eraseBR = null;
                    return;
                }

                // Bottom kept, top pulled down: restores oldTop..newTop.
                eraseTL = new Point(
                    oldX,
                    oldTop);
                eraseBR = new Point(
                    oldX,
                    newTop);
                return;
            }

            //unknown case -> erase all
            eraseTL = new Point(
                oldX,
                oldTop);
            eraseBR = new Point(
                oldX,
                oldBottom);
        }

        /// <summary>
        /// Erases the line.
        /// </summary>
        /// <param name="bufferer">The bufferer.</param>
        /// <param name="tl">The top-left point.</param>
        /// <param name="br">The bottom-right point.</param>
        protected static void EraseLine(DoubleBufferer bufferer, Point? tl, Point? br)
        {
            // A null top-left means nothing to erase; a top-left without a bottom-right is
            // rejected as a caller error.
            if (!tl.HasValue)
            {
                //nothing to erase
                return;
            }
            if (!br.HasValue)
            {
                throw new ArgumentNullException("br");
            }

            // Both end points are inclusive, hence the +1. Example: (30,10) to (50,10) restores
            // Rectangle(30, 10, 21, 1).
            bufferer.Restore(new Rectangle(
                tl.Value.X,
                tl.Value.Y,
                br.Value.X - tl.Value.X + 1,
                br.Value.Y - tl.Value.Y + 1));
        }

        /// <summary>
        /// Cleares the unused parts.
        /// </summary>
        /// <param name="bufferer">The bufferer.</param>
        /// <param name="newPostion">The new postion.</param>
        protected void ClearUnusedParts(DoubleBufferer bufferer, Point newPostion)
        {
            if (bufferer == null)
            {
                throw new ArgumentNullException("bufferer");
            }
            if (!m_LastRect.HasValue)
            {
                //no rect drawn so nothing to clear
                return;
            }

            Point? eraseTL, eraseBR;
            var lastRect = m_LastRect.Value;
            // The new rectangle uses the same anchor and clamping that Render uses, so only pixels
            // the next outline will not cover get restored.
            var newRect = this.MakeRectangle(m_startPos, newPostion);

            // The edges are processed in the order top, right, bottom, left, each compared with
            // the same edge of the new rectangle; the right edge uses Right as its X.
            SelectUnusedHorLine(
                lastRect.Left, lastRect.Right, lastRect.Top,
                newRect.Left, newRect.Right, newRect.Top,
                out eraseTL, out eraseBR);
            EraseLine(bufferer, eraseTL, eraseBR);

            SelectUnusedVertLine(
                lastRect.Right, lastRect.Top, lastRect.Bottom,
                newRect.Right, newRect.Top, newRect.Bottom,
                out eraseTL, out eraseBR);
            EraseLine(bufferer, eraseTL, eraseBR);

            SelectUnusedHorLine(
                lastRect.Left, lastRect.Right, lastRect.Bottom,
                newRect.Left, newRect.Right, newRect.Bottom,
                out eraseTL, out eraseBR);
            EraseLine(bufferer, eraseTL, eraseBR);

            SelectUnusedVertLine(
                lastRect.Left, lastRect.Top, lastRect.Bottom,
                newRect.Left, newRect.Top, newRect.Bottom,
                out eraseTL, out eraseBR);
            EraseLine(bufferer, eraseTL, eraseBR);
        }

        /// <summary>
        /// Implement <see cref="CustomMouseAction" />
        /// </summary>
        /// <param name="screenPos">The screen position.</param>
        public override void OnAction(Point screenPos)
        {
            try
            {
                // Any exception from building or moving the outline is swallowed, so a failed draw
                // does not escape into mouse handling.
                var rect = MakeRectangle(m_startPos, screenPos);

                DrawRectangle(rect);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the open rectangle.
        /// </summary>
        /// <param name="g">The graphics.</param>
        /// <param name="rect">The rect.</param>
        protected static void DrawOpenRectangle(Steema.TeeChart.Drawing.Graphics3D g, Rectangle rect)
        {
            // The pen is forced to solid black on the chart's Graphics3D and is left that way
            // after drawing.
            g.Pen.Color = Color.Black;
            g.Pen.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            //draw rectangle
            g.MoveTo(rect.Left, rect.Top);
            // The closed outline is drawn through Right and Bottom, which is why ClearRectangle
            // widens the restored area by one.
            g.LineTo(rect.Right, rect.Top);
            g.LineTo(rect.Right, rect.Bottom);
            g.LineTo(rect.Left, rect.Bottom);
            g.LineTo(rect.Left, rect.Top);
        }

        /// <summary>
        /// Draws the rectangle.
        /// </summary>
        /// <param name="rect">The rect.</param>
        protected void DrawRectangle(Rectangle rect)
        {
            if (m_Painter != null)
            {
                // Only painter mode draws here; in bufferer mode the outline comes from Render.
                m_Painter.MoveWindow(rect);
            }
        }

        #region ITempRenderer Members

        void ITempRenderer.Erase(Point newPosition, DoubleBufferer bufferer)
        {
            try
            {
                // Erase failures are ignored, the same as in Render.
                ClearUnusedParts(bufferer, newPosition);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Renders the rectangle.
        /// </summary>
        /// <param name="newPosition">The new position.</param>
        /// <param name="bufferer">The bufferer.</param>
        void ITempRenderer.Render(Point newPosition, DoubleBufferer bufferer)
        {
            try
            {
                var newRect = MakeRectangle(m_startPos, newPosition);

                // Drawn onto the chart's own Graphics3D, not onto the bufferer passed in.
                DrawOpenRectangle(m_Chart.Graphics3D, newRect);

                //remember new rectangle
                m_LastRect = newRect;
            }
            catch
            {
            }
        }

        #endregion ITempRenderer Members
    }
}
