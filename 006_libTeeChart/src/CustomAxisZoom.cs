using System;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart;

namespace libTeeChart
{
  /// <summary>
  /// Delegate to handle the Zoom events of the chart
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  public delegate void ZoomEventHandler(object sender, ZoomEventArgs e);

  /// <summary>
  /// Contains the info for the zoom delegate
  /// </summary>
  public class ZoomEventArgs : EventArgs
  {
    private Axis m_Axis;
    private MouseButtons m_Button;
    private double m_OrigMin;

    public double OrigMin
    {
      get { return m_OrigMin; }
    }

    private double m_OrigMax;

    public double OrigMax
    {
      get { return m_OrigMax; }
    }

    private ZoomEventArgs()
      : base()
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="axis"></param>
    /// <param name="button"></param>
    /// <param name="OrigMin"></param>
    /// <param name="OrigMax"></param>
    public ZoomEventArgs(Axis axis, MouseButtons button, double OrigMin, double OrigMax)
      : base()
    {
      m_Axis = axis;
      m_Button = button;
      m_OrigMax = OrigMax;
      m_OrigMin = OrigMin;
    }

    /// <summary>
    /// Axis that is zoomed
    /// </summary>
    public Axis Axis
    {
      get { return m_Axis; }
    }

    public MouseButtons Button
    {
      get { return m_Button; }
    }
  }

  /// <summary>
  /// Implements interactive axis zoom using the left or right mouse button.
  /// </summary>
  internal class CustomAxisZoom : CustomAxisBase
  {
    #region Zoom events
    /// <summary>
    /// Event emitted when the chart zoom has started.
    /// The sender will be this object and the OrigMin and OrigMax properties also indicate the
    /// original minimum and maximum value so they can be restored if necessary.
    /// </summary>
    public event ZoomEventHandler BeginAxisZoom;

    /// <summary>
    /// Event emitted when the chart axis is being zoomed.
    /// The sender will be this object and the OrigMin and OrigMax properties also indicate the
    /// original minimum and maximum value so they can be restored if necessary.
    /// </summary>
    public event ZoomEventHandler AxisZoom;

    /// <summary>
    /// Event emitted when the zooming has ended.
    /// The sender will be this object and the OrigMin and OrigMax properties also indicate the
    /// original minimum and maximum value so they can be restored if necessary.
    /// </summary>
    public event ZoomEventHandler EndAxisZoom;

    #endregion

    private TimeChart m_TimeChart;

    // stores the original position of the mouse when the zoom has started
    private Point m_BeginPosition;
    private double m_OrigMin;
    private double m_OrigMax;
    private double m_OrigValue;
    private int m_OrigMinX;
    private int m_OrigMaxX;

    private bool m_AxisZooming;

    #region Constructor(s)

    public CustomAxisZoom(TimeChart timeChart)
      : base(timeChart.TeeChart.Chart)
    {
      m_TimeChart = timeChart;
    }

    public CustomAxisZoom(TimeChart timeChart, Axis a): base(a)
    { 
      m_TimeChart = timeChart;
    }


    #endregion

    /// <summary>
    /// Mouse event handling.
    /// </summary>
    /// <param name="kind">Indicates which mouse event occurred</param>
    /// <param name="e">Mouse event arguments</param>
    /// <param name="c">Cursor</param>
    protected override void MouseEvent(MouseEventKinds kind, MouseEventArgs e, ref Cursor c)
    {
      // A press starts a zoom only within the axis sensitivity zone; moves and releases are
      // handled anywhere, so a drag can leave the axis.
      if ((kind == MouseEventKinds.Down) && (this.CloseToAxis(e.X, e.Y)))
      {
        BeginZoom(e);
      }
      if (kind == MouseEventKinds.Move)
      {
        Zooming(e);
      }
      if (kind == MouseEventKinds.Up)
      {
        EndZoom(e);
      }
    }

    /// <summary>
    /// Is the mouse above the axis
    /// </summary>
    /// <param name="x">mouse position x</param>
    /// <param name="y">mouse position y</param>
    /// <returns>true if close enough</returns>
    private bool CloseToAxis(int x, int y)
    {
      if (CustomAxisTools.CloseToAxis(x, y, Axis))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Start a zoom
    /// </summary>
    /// <param name="e"></param>
    private void BeginZoom(MouseEventArgs e)
    {
      // only allow to start a new zoom when not already zooming
      // only zoom when the right button or left button is pressed
      if (m_AxisZooming)
      {
        return;
      }

      // Only a single left or right button is accepted; combined buttons, as used by axis panning,
      // start nothing.
      if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
      {
        return;
      }

      m_BeginPosition.X = e.X;
      m_BeginPosition.Y = e.Y;

      int pos;
      // what is clicked and what is the position
      if (Axis.Horizontal)
      {
        pos = e.X;
      }
      else
      {
        pos = e.Y;
      }

      try
      {
        m_OrigMin = Axis.Minimum;
        m_OrigMax = Axis.Maximum;

        // Pixel positions of the original ends. For a vertical axis these are Y pixels, with the
        // maximum at the smaller Y.
        m_OrigMinX = Axis.CalcPosValue(m_OrigMin);
        m_OrigMaxX = Axis.CalcPosValue(m_OrigMax);

        bool posOK;
        if (Axis.Horizontal)
        {
          // A zoom starts only when posOK is false. On a horizontal axis the left button must
          // press left of the maximum pixel and the right button right of the minimum pixel; on a
          // vertical axis the tests are mirrored because Y grows downward.
          posOK = ((e.Button == MouseButtons.Left) && (pos >= m_OrigMaxX)) ||
                  ((e.Button == MouseButtons.Right) && (pos <= m_OrigMinX));
        }
        else
        {

          posOK = ((e.Button == MouseButtons.Left) && (pos <= m_OrigMaxX)) ||
                  ((e.Button == MouseButtons.Right) && (pos >= m_OrigMinX));
        }

        // BeginAxisZoom is raised after this check even when no zoom started.
        if (!posOK)
        {
          // The axis value under the press is the anchor that stays under the mouse while zooming.
          m_OrigValue = Axis.CalcPosPoint(pos);

          m_AxisZooming = true;
        }

        // Call the event handler of the zoom delegate
        OnBeginAxisZoom(Axis, e.Button);
      }
      catch
      {
        // Any failure while reading the axis leaves the tool idle.
        m_AxisZooming = false;
      }
    }

    /// <summary>
    /// Does the zoom. The axis is changed.
    /// </summary>
    /// <param name="e">Mouse event arguments</param>
    private void Zooming(MouseEventArgs e)
    {
      // Zoom steps apply only when the chart has custom axes. Otherwise moves change nothing, but
      // EndAxisZoom still fires on release.
      if (m_AxisZooming)
      {
        // only when there are custom axes
        if (Chart.Axes.Custom.Count > 0)
        {
          int pos; //curpos
          // what is clicked and what is the position
          if (Axis.Horizontal)
          {
            pos = e.X;
          }
          else
          {
            pos = e.Y;
          }

          if (e.Button == MouseButtons.Left)
          {
            if (Axis.Horizontal)
            {
              // Clamping one pixel short of the fixed end keeps the divisor (m_OrigMaxX - pos)
              // nonzero and its sign unchanged.
              if (pos >= m_OrigMaxX - 1)
              {
                pos = m_OrigMaxX - 1;
              }
            }
            else
            {
              if (pos <= m_OrigMaxX + 1)
              {
                pos = m_OrigMaxX + 1;
              }
            }

            // The left button keeps m_OrigMax fixed and moves the minimum (held in rMax) so the
            // anchor lands under the mouse. It is computed from the values saved at the press, so
            // moves do not compound. Example: range 0..100 on pixels 50..450, press at 250 gives
            // anchor 50; moving to 350 gives 100 - 50/100*400 = -100, so the axis becomes
            // -100..100 and 50 sits at pixel 350.
            double rMax = m_OrigMax - (m_OrigMax - m_OrigValue) / (m_OrigMaxX - pos) * (m_OrigMaxX - m_OrigMinX);

            Axis.SetMinMax(rMax, m_OrigMax);
          }
          else if (e.Button == MouseButtons.Right)
          {
            if (Axis.Horizontal)
            {
              // Held one pixel past the fixed minimum so (pos - m_OrigMinX) never reaches zero.
              if (pos <= m_OrigMinX + 1)
              {
                pos = m_OrigMinX + 1;
              }
            }
            else
            {
              if (pos >= m_OrigMinX - 1)
              {
                pos = m_OrigMinX - 1;
              }
            }

            // The right button keeps m_OrigMin fixed and moves the maximum. Example on the same
            // axis: press at 250 (anchor 50), move to 150 gives 0 + 50/100*400 = 200, so the axis
            // becomes 0..200 and 50 sits at pixel 150.
            double rMin = m_OrigMin + (m_OrigValue - m_OrigMin) / (pos - m_OrigMinX) * (m_OrigMaxX - m_OrigMinX);

            Axis.SetMinMax(m_OrigMin, rMin);
          }

          // Call the event handler of the zoom delegate
          OnAxisZoom(Axis, e.Button);

        }
      }
    }

    /// <summary>
    /// Stop the zoom
    /// </summary>
    /// <param name="e"></param>
    private void EndZoom(MouseEventArgs e)
    {
      if (m_AxisZooming)
      {
        m_AxisZooming = false;

        OnEndAxisZoom(Axis);
      }
    }

    #region Delegate functions for zoom
    /// <summary>
    /// Delegate of the OnBeginAxisZoom to handle the event if some other classes subscribes.
    /// </summary>
    /// <param name="axis">The axis that is to be zoomed</param>
    /// <param name="button">Button used to zoom</param>
    private void OnBeginAxisZoom(Axis axis, MouseButtons button)
    {
      ZoomEventHandler handler = this.BeginAxisZoom;
      if (handler != null)
      {
        ZoomEventArgs e = new ZoomEventArgs(axis, button,
        m_OrigMin, m_OrigMax);

        handler(this, e);
      }
    }

    /// <summary>
    /// Delegate of the OnAxisZoom to handle the event if some other classes subscribes.
    /// </summary>
    /// <param name="axis">The axis that was zoomed</param>
    /// <param name="button">Button used to zoom</param>
    private void OnAxisZoom(Axis axis, MouseButtons button)
    {
      if (this.AxisZoom != null)
      {
        ZoomEventArgs e = new ZoomEventArgs(axis, button, m_OrigMin, m_OrigMax);
        this.AxisZoom(this, e);
      }
    }

    /// <summary>
    /// Delegate of the OnEndAxisZoom to handle the event if some other classes subscribes.
    /// </summary>
    /// <param name="axis">The axis that was zoomed</param>
    private void OnEndAxisZoom(Axis axis)
    {
      if (this.EndAxisZoom != null)
      {
        // Button is None in the end event. OrigMin and OrigMax still hold the range from the
        // press, so a handler can restore it.
        ZoomEventArgs e = new ZoomEventArgs(axis, MouseButtons.None, m_OrigMin, m_OrigMax);
        this.EndAxisZoom(this, e);
      }
    }
    #endregion
  }
}
