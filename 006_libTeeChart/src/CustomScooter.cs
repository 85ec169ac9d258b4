using System;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using DALRIREX.Chart;

namespace libTeeChart
{
  /// <summary>
  /// Draggable line that can only be grabbed within 2 pixels of it and holds mouse capture while
  /// dragged. OutsideChart records whether the drop landed within 15 pixels of the axis ends.
  /// </summary>
  public class CustomScooter: ColorLine
  {
    private AxisOrientation m_ScooterOrientation;

    public CustomScooter() : base() { }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="c"></param>
    public CustomScooter(CustomTeeChart c)
      : base(c.Chart)
    {
      m_out = false;
      m_Dragging = false;

      this.DragLine += new EventHandler(HandleScooterDrag);
      this.EndDragLine += new ColorLineToolOnDragEventHandler(HandleEndScooterDrag);

      m_Chart = c;

      // The chart's mouse events drive AllowDrag, so a press elsewhere on the chart does not pick
      // up the line.
      c.MouseMove += new MouseEventHandler(HandleMouseMove);
      c.MouseLeave += new EventHandler(HandleMouseLeave);
    }

    #region Event handlers for scooter setting for mouse move
    /// <summary>
    /// Disable the Allow drag when leaving the chart.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void HandleMouseLeave(object sender, EventArgs e)
    {
      // Leaving the chart disables dragging until a later move comes back over the line.
      this.AllowDrag = false;
    }

    /// <summary>
    /// Event handler for mouse movement.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void HandleMouseMove(object sender, MouseEventArgs e)
    {
      // During a drag AllowDrag stays on even when the mouse is more than 2 pixels away, so a fast
      // move does not drop the line.
      this.AllowDrag = m_Dragging || DetectHit(e.Location);
    }

    #endregion

    #region DetectHit
    /// <summary>
    /// Do a hit test for the scooter.
    /// </summary>
    /// <param name="position">screen position to test</param>
    /// <returns>true if a hit is detected</returns>
    public bool DetectHit(Point position)
    {
      return DetectHit(position, 0, 0, true);
    }

    /// <summary>
    /// Do a hit test for the scooter.
    /// </summary>
    /// <param name="position">screen position to test</param>
    /// <param name="top">Area of chart above the scooter that testing should ignore</param>
    /// <param name="bottom">Area of chart below the scooter that testing should ignore</param>
    /// <returns>true if a hit is detected</returns>
    public bool DetectHit(Point position, int top, int bottom)
    {
      return DetectHit(position, top, bottom, false);
    }

    /// <summary>
    /// Do a hit test for the scooter.
    /// </summary>
    /// <param name="position">screen position to test</param>
    /// <param name="top">Area of chart above the scooter that testing should ignore</param>
    /// <param name="bottom">Area of chart below the scooter that testing should ignore</param>
    /// <param name="scanYaxes">Determines whether scan the Y axes for a hit.</param>
    /// <returns>true if a hit is detected</returns>
    protected bool DetectHit(Point position, int top, int bottom, bool scanYaxes)
    {
      int chartScreenX = position.X;
      int chartScreenY = position.Y;

      // Points left or right of the bottom axis span never hit, whatever the orientation.
      Axis bottomAxis = this.Chart.Axes.Bottom;

      // Check if inside the chart range
      // Because of the bottom axis range (X)
      if (chartScreenX < bottomAxis.IStartPos || chartScreenX > bottomAxis.IEndPos)
      {
        return false;
      }

      // Get the scooter position
      int ScooterXPos;
      int ScooterYPos;

      switch (this.ScooterOrientation)
      {
        case AxisOrientation.Horizontal:
          // The scooter is horizontal, value along the X axis
          ScooterXPos = bottomAxis.CalcXPosValue(this.Value);
          // Horizontal orientation means the value lies on the bottom axis, so the line is
          // vertical on screen. The hit zone is 5 pixels wide, from 2 left to 2 right of it.
          if ((ScooterXPos - 2 <= chartScreenX) && (chartScreenX <= ScooterXPos + 2))
          {
              return true;
          }
          break;
        case AxisOrientation.Vertical:
          // The scooter is vertical, value along the Y axis
          ScooterYPos = this.Axis.CalcYPosValue(this.Value);
          // Vertical orientation tests the Y pixel of the value on this line's own axis, with the
          // same 2 pixel tolerance.
          if (ScooterYPos - 2 <= chartScreenY && chartScreenY <= ScooterYPos + 2)
          {
            return true;
          }
          break;
      }

      return false;
    }

    #endregion

    #region Properties and delegates
    /// <summary>
    /// Gets or sets the Scooter orientation
    /// </summary>
    public AxisOrientation ScooterOrientation
    {
      get { return this.m_ScooterOrientation; }
      set { this.m_ScooterOrientation = value; }
    }

    /// <summary>
    /// If the mouse action caused the scooter's position is out of range this property is true indicating 
    /// that the action must be ignored.
    /// </summary>
    public bool OutsideChart
    {
      // Keeps the result of the last finished drag until the next one, and is false before any
      // drag.
      get { return this.m_out; }
    }
    #endregion

    #region dragging a scooter
    /// <summary>
    /// Handles the scooter while dragging
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void HandleScooterDrag(object sender, EventArgs args)
    {
      // DragLine fires on every move of a drag. Only the first one captures the mouse, so capture
      // is taken once and released once.
      if (m_Dragging == true)
      {
        return;
      }

      m_Dragging = true;
      m_Chart.AddMouseCapture();
    }

    /// <summary>
    /// Stops the dragging of the scooter.
    /// </summary>
    /// <param name="sender"></param>
    private void HandleEndScooterDrag(object sender)
    {
      if (m_Dragging == false)
      {
        // Only be called if scooter is dragging..
        return;
      }

      // Capture is released before the range check, so the early returns below cannot leave the
      // chart captured.
      m_Dragging = false;
      m_Chart.ReleaseMouseCapture();

      // The cast passes null through; a null sender skips the range check and leaves OutsideChart
      // unchanged.
      ColorLine scooter = (ColorLine)sender;

      if (scooter != null)
      {
        #region Determine if scooter is still inside the window
        int scooterPos = scooter.Axis.CalcPosValue(scooter.Value);

        // The ends in pixels, widened by the axis offsets; on a vertical axis the maximum lies
        // at the smaller pixel, so the offsets count the other way.
        int outward = (this.ScooterOrientation == AxisOrientation.Vertical) ? -1 : 1;
        int max = scooter.Axis.CalcPosValue(scooter.Axis.Maximum) + outward * scooter.Axis.MaximumOffset;
        int min = scooter.Axis.CalcPosValue(scooter.Axis.Minimum) - outward * scooter.Axis.MinimumOffset;
        // For now assume minimum value is smaller than maximum value

        if (this.ScooterOrientation == AxisOrientation.Horizontal)
        {
          // If scooter position is more to the top than the maximum within the window,
          // the action must be ignored
          if ((scooterPos > (max - 15)) || (scooterPos < (min + 15)))
          {
            // Within 15 pixels of either end counts as out. Example: ends at 60 and 560 accept
            // positions 75 to 545.
            m_out = true;
            return;
          }
          else
          {
            m_out = false;
          }
        }
        else if (this.ScooterOrientation == AxisOrientation.Vertical)
        {
          // If scooter position is more to the top than the maximum within the window,
          // the action must be ignored
          if ((scooterPos < (max + 15)) || (scooterPos > (min - 15)))
          {
            // On a vertical axis the maximum lies at the smaller Y pixel, so the comparisons are
            // mirrored. Example: ends at 500 (minimum) and 40 (maximum) accept positions 55 to
            // 485.
            m_out = true;
            return;
          }
          else
          {
            m_out = false;
          }

        }
        #endregion
      }
    }
    #endregion

    /// <summary>
    /// Dispose
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // A scooter disposed mid-drag releases capture here, since HandleEndScooterDrag is
        // detached below and will not run.
        if (this.m_Dragging == true)
        {
          // release mouse capture
          this.m_Dragging = false;
          this.m_Chart.ReleaseMouseCapture();
        }

        this.EndDragLine -= new ColorLineToolOnDragEventHandler(this.HandleEndScooterDrag);

        // The parameterless constructor hooks no chart, so there is nothing to unhook.
        if (this.m_Chart != null)
        {
          this.m_Chart.MouseMove -= new MouseEventHandler(this.HandleMouseMove);
          this.m_Chart.MouseLeave -= new EventHandler(this.HandleMouseLeave);
        }
      }

      base.Dispose(disposing);
    }

    private bool m_Dragging;
    private bool m_out;

    /// <summary>
    /// The chart where this scooter is part from.
    /// </summary>
    private CustomTeeChart m_Chart;
    System.ComponentModel.IContainer components;

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }

  }
}
