/*
 * Maps mouse gestures to calls on an IMouseActionEventHandler. CustomMouseAction stores the
 * handler and the button that triggers the action, and requires a start, move and end step. The
 * slicer and form-drag actions forward each step to the matching handler method. The pan action
 * tracks the last point itself and reports only per-move deltas. Each subclass skips its handler
 * calls when the handler is null.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Steema.TeeChart;
using DALRIREX.Chart;

namespace libTeeChart
{
  /// <summary>
  /// Base class for the mouse handler events
  /// </summary>
  public abstract class CustomMouseAction
  {
    /// <summary>
    /// May be null; subclasses check it before each call.
    /// </summary>
    private readonly IMouseActionEventHandler eventhandler;

    private readonly MouseButtons mouseButtons;
    /// <summary>
    /// Get the mouse button that handles this mouse action
    /// </summary>
    public MouseButtons Button
    {
      get { return this.mouseButtons; }
    }

    protected IMouseActionEventHandler EventHandler
    {
      get { return this.eventhandler; }
    }

    public abstract void OnStartAction(Point screenPos);

    public abstract void OnAction(Point screenPos);

    public abstract void OnEndAction(Point screenPos);

    public CustomMouseAction(IMouseActionEventHandler eventhandler, MouseButtons mouseButtons)
    {
      this.mouseButtons = mouseButtons;
      this.eventhandler = eventhandler;
    }
    
  }

  /// <summary>
  /// Slicing tool
  /// </summary>
  public class MouseSlicerAction: CustomMouseAction
  {
    public MouseSlicerAction(IMouseActionEventHandler eventhandler, MouseButtons mouseButtons):base(eventhandler, mouseButtons)
    {
    }

    public override void OnStartAction(Point screenPos)
    {
      if (this.EventHandler != null)
      {
        this.EventHandler.OnStartTimeSelection(screenPos);
      }
    }

    public override void OnAction(Point screenPos)
    {
      if (this.EventHandler != null)
      {
        this.EventHandler.OnTimeSelection(screenPos);
      }

    }

    public override void OnEndAction(Point screenPos)
    {
      if (this.EventHandler != null)
      {
        this.EventHandler.OnEndTimeSelection(screenPos);
      }

    }

  }

  public class MouseDragFormAction: CustomMouseAction
  {
    public MouseDragFormAction(IMouseActionEventHandler eventhandler, MouseButtons mouseButtons)
      : base(eventhandler, mouseButtons)
    {
    }

    public override void OnStartAction(Point screen)
    {
      if(this.EventHandler != null)
        this.EventHandler.OnStartDragForm(screen);
    }

    public override void OnAction(Point screen)
    {
      if (this.EventHandler != null)
        this.EventHandler.OnDragForm(screen);
    }

    public override void OnEndAction(Point screen)
    {
      if (this.EventHandler != null)
        this.EventHandler.OnEndDragForm(screen);
    }
  }

  /// <summary>
  /// MousePanAction
  /// </summary>
  public class MousePanAction: CustomMouseAction
  {
    private readonly ZoomDirection m_PanDirection;
    /// <summary>
    /// Set by OnStartAction and cleared by OnEndAction; OnAction returns early while it is false,
    /// so moves before a start are ignored.
    /// </summary>
    private bool m_panning;
    private Point m_beginPos;

    public MousePanAction(IMouseActionEventHandler eventhandler, ZoomDirection panDirection, MouseButtons mouseButtons): base(eventhandler, mouseButtons)
    {
     this.m_PanDirection = panDirection;
    }

    public override void OnStartAction(Point screenPos)
    {
      // A second start while already panning keeps the first begin point.
      if (!m_panning)
      {
        m_panning = true;
        m_beginPos = screenPos;
      }
    }

    public override void OnAction(Point screenPos)
    {
      if (!m_panning)
        return;

      // Deltas are begin minus current, so dragging right from X 100 to 110 gives dx = -10.
      int dx = m_beginPos.X - screenPos.X;
      int dy = m_beginPos.Y - screenPos.Y;

      // X suppresses vertical movement and Y suppresses horizontal movement; any
      // other direction passes both.
      if(m_PanDirection == ZoomDirection.X)
        dy = 0;
      else if(m_PanDirection == ZoomDirection.Y)
        dx = 0;

      if(this.EventHandler != null)
      this.EventHandler.OnChartPanning(dx, dy);

      // Moving the reference point makes each report relative to the previous move rather than the
      // start; moves to 110 then 115 report -10 then -5.
      m_beginPos = screenPos;
    }

    public override void OnEndAction(Point screenPos)
    {
      // The flag is cleared and OnEndChartPanning is sent even if no pan was started.
      m_panning = false;

      if (this.EventHandler != null)
      {
        this.EventHandler.OnEndChartPanning();
      }
    }

  }
}
