using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DALRIREX.Chart;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace libTeeChart
{
    /// <summary>
    /// delegate for the CurveSliceChanged event
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">the event arguments object</param>
    public delegate void CurveSliceOnDragEventHandler(object sender, CurveSliceEventArgs e);

    /// <summary>
    /// CurveSlice
    /// </summary>
    /// <seealso cref="T:Steema.TeeChart.Tools.RectangleTool" />
    public class CustomCurveSlice : RectangleTool
    {
        /// <summary>
        /// Reference to the underlying curve
        /// </summary>
        private BaseLine m_Curve;

        private double m_beginTime;

        private double m_endTime;

        private bool m_Resize;

        private bool m_Visible;

        private readonly TChart m_Chart;
        /// <summary>
        /// Invoked when the user changes the size of the slice with the mouse, to notify the 
        /// ScriptGenerator of the change.
        /// </summary>
        public event CurveSliceOnDragEventHandler CurveSliceChanged;



        /// <summary>
        /// Initializes a new instance of the CurveSlice class for the given chart.
        /// The new CurveSlice is also added to the chart's Tools list.
        /// </summary>
        /// <param name="Chart">The given chart</param>
        public CustomCurveSlice(TChart Chart)
            : base(Chart.Chart)
        {
            // The tool registers itself in the chart's tool list; Cleanup removes it from there,
            // and Dispose unhooks the event handlers.
            m_Chart = Chart;
            m_Chart.Tools.Add(this);
            // Repositions after every chart draw, because axis scaling can change between draws.
            m_Chart.AfterDraw += this.HandleAfterDraw;
            this.Resizing += new RectangleToolResizingEventHandler(this.RectangleToolResizingEventHandler);          
            this.SetGeneralProperties();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or 
        /// resetting unmanaged resources.
        /// </summary>
        public void Cleanup()
        {
            m_Chart.Tools.Remove(this);
        }

        private void HandleAfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            // A Curve must be set before the first chart draw, since SetVerticalPosition reads its
            // vertical axis.
            this.Update();
        }

        /// <summary>
        /// Releases the resources associated with the current TChart instance.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; 
        /// false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Chart.AfterDraw -= this.HandleAfterDraw;
                this.Resizing -= new RectangleToolResizingEventHandler(this.RectangleToolResizingEventHandler);                
            }
            base.Dispose(disposing);
        }

        #region Slice properties

        /// <summary>
        /// The beginning time of the slice.  Must lie within the current curve's
        /// time range.  If this value is set, then the BeginTime and EndTime of the 
        /// current curve will be updated accordingly.
        /// </summary>
        /// <value>The start.</value>
        public double Start
        {
            set
            {
                // No ordering check against End is made, and CurveSliceChanged fires on every set,
                // even when the value is unchanged.
                m_beginTime = value;
                SetHorizontalPostion();
                //notify event
                this.OnCurveSliceChanged(this, new CurveSliceEventArgs(this.m_beginTime, this.m_endTime));
            }

            get
            {
                return m_beginTime;
            }
        }

        /// <summary>
        /// The end time of the slice.  Must lie within the currnet curve's
        /// time range.  If this value is set, then the BeginTime and EndTime of the 
        /// current curve will be updated accordingly.
        /// </summary>
        /// <value>The end.</value>
        public double End
        {
            set
            {
                // Same rules as Start: no ordering check, and the event fires on every set.
                m_endTime = value;
                SetHorizontalPostion();
                //notify event
                this.OnCurveSliceChanged(this, new CurveSliceEventArgs(this.m_beginTime, this.m_endTime));
            }

            get
            {
                return m_endTime;
            }
        }

        /// <summary>
        /// The curve associated with this slice.  The Curve may be changed only if the new 
        /// Curve's time range overlaps the beginning and end times of this slice.
        /// </summary>
        /// <value>The curve.</value>
        public BaseLine Curve
        {
             set
             {
                 // Changing the curve moves the slice vertically only; the time range is kept.
                 m_Curve = value;
                 SetVerticalPosition();
             }
            
            get
            {
                return m_Curve;
            }
        }

        /// <summary>
        /// All resizing of the slice is enabled or disabled here. If true, then the the slice
        /// will expand to fill the curve when the curve is made bigger, and will be clipped 
        /// to the curve if the curve gets smaller.  If this flag is false, then the slice 
        /// will remain the same size regardless of the size of its curve, allowing the slice
        /// to overlap more or less of the curve.
        /// </summary>
        /// <value>The resize.</value>
        public bool Resize
        {
            set
            {
                m_Resize = value;
            }
            get
            {
                return m_Resize;
            }
        }
        #endregion Slice properties


        #region general Color / visibility logic

        /// <summary>
        /// Sets general properties for all constructors to use
        /// </summary>
        void SetGeneralProperties()
        {
            // The user may resize the slice but neither move nor edit it.
            this.AllowEdit = false;
            this.AllowResize = true;
            this.AllowDrag = false;
            
            this.AutoSize = false;
            this.Shape.Brush.Solid = true;
            this.Shape.Pen.Visible = false;
            
            //hack to make the tool functioning as supposed
            m_Visible = true;
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public Color Color
        {
            get
            {
                return this.Shape.Brush.Color;
            }
            set
            {
                this.Shape.Brush.Color = value;
            }
        }

        /// <summary>
        /// Gets or sets the transparency.
        /// </summary>
        public int Transparency
        {
            get
            {
                return this.Shape.Brush.Transparency;
            }
            set
            {
                this.Shape.Brush.Transparency = value;
            }
        }

        /// <summary>
        /// Gets or sets the fill style.
        /// </summary>
        public HatchStyle FillStyle
        {
            get
            {
                return this.Shape.Brush.Style;
            }
            set
            {
                this.Shape.Brush.Style = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether solid.
        /// </summary>
        public bool Solid
        {
            get
            {
                return this.Shape.Brush.Solid;
            }
            set
            {
                this.Shape.Brush.Solid = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the pen.
        /// </summary>
        public Color PenColor
        {
            get
            {
                return this.Shape.Pen.Color;
            }
            set
            {
                this.Shape.Pen.Color=value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the pen.
        /// </summary>
        public int PenWidth
        {
            get
            {
                return this.Shape.Pen.Width;
            }
            set
            {
                this.Shape.Pen.Width = value;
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
                if (m_Visible == value)
                {
                    return;
                }

                m_Visible = value;
                // Visibility is carried out through Active: a hidden slice is deactivated by
                // SetHorizontalPostion.
                SetHorizontalPostion();
            }
        }
        #endregion general Color / visibility logic

        private void SetVerticalPosition()
        {
            // The slice covers exactly the pixel range of the curve's custom vertical axis.
            this.SetVerticalPosition(this.m_Curve.CustomVertAxis.IStartPos, this.m_Curve.CustomVertAxis.IAxisSize);
        }

        private void SetVerticalPosition(int startPos, int axisSize)
        {
            Top = startPos;
            Height = axisSize;

        }
     
        private void SetHorizontalPostion()
        {
            // A hidden slice, or one lying wholly outside the bottom axis range, is deactivated
            // instead of positioned.
            if ((Visible == false) ||
                 (m_beginTime > m_Chart.Chart.Axes.Bottom.Maximum) ||
                 (m_endTime < m_Chart.Chart.Axes.Bottom.Minimum))
            {
                Active = false;
                return;
            }

            Active = true;

            // The time range is clamped to the visible axis range. Example: axis 0..100, slice
            // -10..40 is drawn over 0..40.
            double tmpLeftBegin = Math.Max(m_Chart.Chart.Axes.Bottom.Minimum,
                                       m_beginTime);
            int leftBeginPos = m_Chart.Chart.Axes.Bottom.CalcPosValue(tmpLeftBegin);

            double tmpRightEnd = Math.Min(m_Chart.Chart.Axes.Bottom.Maximum,
                                                  m_endTime); 

            int rightEndPos = m_Chart.Chart.Axes.Bottom.CalcPosValue(tmpRightEnd);
            
            // A non-empty range that maps to zero pixels still gets one pixel; a negative width,
            // which happens when begin lies after end, deactivates the tool.
            int width = rightEndPos - leftBeginPos;
            //max. expansion required because of layout-problems
            if (tmpLeftBegin <= tmpRightEnd && width == 0)
            {
                width = 1;
            }
            if (width <= 0)
            {
                Active = false;
                return;
            }

            Width = width;
            Left = leftBeginPos;
        }

        /// <summary>
        /// Updates this instance.
        /// </summary>
        private void Update()
        {
            SetVerticalPosition();
            SetHorizontalPostion();
        }

        ///<summary>
        /// A <see cref="Steema.TeeChart.Tools.RectangleToolResizingEventHandler"/> that defines what should happen upon resizing.
        ///</summary>
        protected virtual void RectangleToolResizingEventHandler(object sender, EventArgs e)
        {
            // After a user resize: with Resize off the slice snaps back to its stored times; with
            // Resize on the new pixel bounds become the times.
            this.SetVerticalPosition();
            if (!this.Resize)
            {
                this.SetHorizontalPostion();
            }
            else
            {
                this.HandleSizeChanged();
            }
        }

        /// <summary>
        /// Called when [curve slice changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CurveSliceEventArgs"/> instance containing the event data.</param>
        protected virtual void OnCurveSliceChanged(object sender, CurveSliceEventArgs e)
        {
            if (CurveSliceChanged != null)
            {
                CurveSliceChanged(this, e);
            }
        }

        /// <summary>
        /// Handles the size changed.
        /// </summary>
        protected virtual void HandleSizeChanged()
        {
            int left = this.Left;
            int right = left + Width;
            // The pixel edges are converted back to bottom-axis values, with the right edge taken
            // as Left + Width.
            m_beginTime = this.m_Chart.Chart.Axes.Bottom.CalcPosPoint(left);
            m_endTime = this.m_Chart.Chart.Axes.Bottom.CalcPosPoint(right);
            this.OnCurveSliceChanged(this, new CurveSliceEventArgs(this.m_beginTime, this.m_endTime));
        }

        /// <summary>
        /// The mouse move event of driven slice in transparent mode.
        /// </summary>
        public event MouseEventHandler MouseMove;

        /// <summary>
        /// Raises the hastransparentslice mouse move event.
        /// </summary>
        /// <param name="e">The mouse parameter.</param>
        protected virtual void OnMouseMove(MouseEventArgs e)
        {
            if (MouseMove != null)
            {
                MouseMove(this, e);
            }
        }

        /// <summary>
        /// Mouse events.
        /// </summary>
        /// <param name="kind">The kind.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        /// <param name="c">The cursor.</param>
        protected override void MouseEvent(MouseEventKinds kind, MouseEventArgs e, ref Cursor c)
        {
            base.MouseEvent(kind, e, ref c);
            // Moves are forwarded only while isEditing is false.
            if ((kind == MouseEventKinds.Move) && (!isEditing))
            {
                this.OnMouseMove(e);
            }
        }
    }
}
