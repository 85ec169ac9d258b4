using System;
using Steema.TeeChart;
using System.Windows.Forms;
using System.Drawing;
using DALRIREX.Chart;

namespace libTeeChart
{
  /// <summary>
  /// Delegate to handle the Pan events of the chart
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  public delegate void PanEventHandler(object sender, PanEventArgs e);

  /// <summary>
  /// Contains the info for the pan delegate
  /// </summary>
  public class PanEventArgs : EventArgs
  {
    private Axis m_Axis;

    private PanEventArgs()
      : base()
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="axis"></param>
    public PanEventArgs(Axis axis)
      : base()
    {
      m_Axis = axis;
    }

    /// <summary>
    /// Axis that is panned
    /// </summary>
    public Axis Axis
    {
      get { return m_Axis; }
    }
  }

  /// <summary>
  /// Pans one axis while the left and right buttons are held together, after the mouse was within
  /// the sensitivity zone of that axis. A move without both buttons ends the pan.
  /// </summary>
  public class CustomAxisScroll: CustomAxisBase
  {
    /// <summary>
    /// Event emitted when the chart is panning
    /// The sender will be this object and the Axis property indicates the panned axis.
    /// </summary>
    public event PanEventHandler AxisPan;

    /// <summary>
    /// Event emitted when the chart panning has ended.
    /// The sender will be this object.
    /// </summary>
    public event PanEventHandler EndAxisPan;

    /// <summary>
    /// stores the original position of the mouse when the pan has started
    /// </summary>
    private Point m_BeginPosition;
    private bool m_AxisPanning;
    /// <summary>
    /// Static, so every instance shares it: while one axis pans, BeginPan on any other axis is
    /// refused until EndPan clears it.
    /// </summary>
    private static Axis m_TheAxis;

    public CustomAxisScroll() : base()
    { }


    public CustomAxisScroll(Axis a) : base(a) { }


    protected override void MouseEvent(MouseEventKinds kind, MouseEventArgs e, ref System.Windows.Forms.Cursor c)
    {
      if (kind == MouseEventKinds.Move)
      {
        // Both buttons must be down at once; a single button falls through to the end-of-pan
        // check.
        if (e.Button == (MouseButtons.Left | MouseButtons.Right))
        {
          if (CloseToAxis(e.X, e.Y))
          {
            BeginPan(e);
          }
          // Runs on every move with both buttons, also after the mouse has left the axis zone, so
          // a started pan keeps following the mouse.
          Panning(e);
        }
        else if (m_AxisPanning)
        {
          EndPan(e);
        }
      }
    }

    /// <summary>
    /// Is the mouse above the axis
    /// </summary>
    /// <param name="x">mouse position x value</param>
    /// <param name="y">mouse position y value</param>
    /// <returns>true if close to axis</returns>
    private bool CloseToAxis(int x, int y)
    {
      if (CustomAxisTools.CloseToAxis(x, y, Axis))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Begin the panning of the chart
    /// </summary>
    /// <param name="e">event arguments</param>
    private void BeginPan(MouseEventArgs e)
    {
      if (!m_AxisPanning)
      {
        if ((m_TheAxis == null) || (m_TheAxis == Axis))
        {
          m_AxisPanning = true;
          m_TheAxis = Axis;
          m_BeginPosition.X = e.X;
          m_BeginPosition.Y = e.Y;
        }
      }
    }

    /// <summary>
    /// Stop panning
    /// </summary>
    /// <param name="e">event arguments</param>
    private void EndPan(MouseEventArgs e)
    {
      m_AxisPanning = false;
      m_TheAxis = null;
      OnEndAxisPan();
    }

    /// <summary>
    /// Handles the mouse panning of the axis.
    /// </summary>
    /// <param name="e">Mouse event arguments</param>
    private void Panning(MouseEventArgs e)
    {
      if (m_AxisPanning)
      {
        // Only panned when the chart has custom axes.
        if ((m_TheAxis == Axis) && (Chart.Axes.Custom.Count > 0))
        {
          if (Axis.Horizontal)
          {
            // bottom axis					
            int pos = m_BeginPosition.X - e.X;
            // pos is the pixel step since the last move, and both ends shift by it. Example:
            // dragging 10 px right gives pos -10, and the range moves to the values 10 px further
            // left, so the plot follows the mouse and the span keeps its pixel width.
            Axis.SetMinMax(Axis.CalcPosPoint(Axis.CalcXPosValue(Axis.Minimum) + pos),
              Axis.CalcPosPoint(Axis.CalcXPosValue(Axis.Maximum) + pos));
            OnAxisPan(Axis);
          }
          else
          {
            // any of left axis
            int pos = m_BeginPosition.Y - e.Y;
            Axis.SetMinMax(Axis.CalcPosPoint(Axis.CalcYPosValue(Axis.Minimum) + pos),
              Axis.CalcPosPoint(Axis.CalcYPosValue(Axis.Maximum) + pos));
            OnAxisPan(Axis);
          }

          // Moving the reference makes each step incremental; without it the whole offset would be
          // applied again on every move.
          m_BeginPosition.X = e.X;
          m_BeginPosition.Y = e.Y;
        }
      }
    }

    /// <summary>
    /// Delegate of the OnAxisPan to handle the event if some other classes subscribes.
    /// </summary>
    /// <param name="axis">The axis that is panned</param>
    protected virtual void OnAxisPan(Axis axis)
    {
      if (this.AxisPan != null)
      {
        PanEventArgs e = new PanEventArgs(axis);
        this.AxisPan(this, e);
      }
    }

    /// <summary>
    /// Delegate of the OnEndAxisPan to handle the event if some other classes subscribes.
    /// </summary>
    protected virtual void OnEndAxisPan()
    {
      if (this.EndAxisPan != null)
      {
        // The end event carries a null Axis.
        PanEventArgs e = new PanEventArgs(null);
        this.EndAxisPan(this, e);
      }
    }
  }
}
