using System;
using Steema.TeeChart.Tools;
using Steema.TeeChart;
using System.Windows.Forms;
using System.Drawing;

namespace libTeeChart
{
  /// <summary>
  /// Delegate to handle the change events of the color band
  /// when the color band is moved.
  /// </summary>
  /// <param name="sender">The sending object</param>
  /// <param name="e">Event arguments</param>
  public delegate void ColorBandOnDragEventHandler(object sender, ColorBandEventArgs e);

  /// <summary>
  /// Event arguments for custom color band
  /// </summary>
  public class ColorBandEventArgs : EventArgs
  {
    private double m_beginTime;

    public double beginTime
    {
      get { return m_beginTime; }
    }
    private double m_endTime;

    public double endTime
    {
      get { return m_endTime; }
    }

    /// <summary>
    /// beginTime and endTime are copied as given; no ordering between them is enforced.
    /// </summary>
    public ColorBandEventArgs(double beginTime, double endTime):base()
    {
      m_beginTime = beginTime;
      m_endTime = endTime;
    }
  }

  /// <summary>
  /// This custom color band provides an event when
  /// it is changed. The event is triggered when one of the
  /// lines is released.
  /// </summary>
  class CustomColorBand: ColorBand
  {
    /// <summary>
    /// Event that is triggered when one of the color band 
    /// lines is released.
    /// </summary>
    public event ColorBandOnDragEventHandler ColorBandChanged;

    /// <summary>
    /// Constructor
    /// </summary>
    public CustomColorBand()
      : base()
    {
      // Both edge lines report only at the end of a drag, so ColorBandChanged fires once per
      // release, not on every mouse move.
      this.StartLine.EndDragLine += new ColorLineToolOnDragEventHandler(HandleLinesChanged);
      this.EndLine.EndDragLine += new ColorLineToolOnDragEventHandler(HandleLinesChanged);
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="a"></param>
    public CustomColorBand(Steema.TeeChart.Chart a)
      : base(a)
    {
      this.StartLine.EndDragLine += new ColorLineToolOnDragEventHandler(HandleLinesChanged);
      this.EndLine.EndDragLine += new ColorLineToolOnDragEventHandler(HandleLinesChanged);
    }

    /// <summary>
    /// Mouse event handling.
    /// </summary>
    /// <param name="kind">Indicates which mouse event occurred</param>
    /// <param name="e">Mouse event arguments</param>
    /// <param name="c">Cursor</param>
    protected override void MouseEvent(MouseEventKinds kind, MouseEventArgs e, 
      ref System.Windows.Forms.Cursor c)
    {
      base.MouseEvent(kind, e, ref c);
    }

    /// <summary>
    /// Raises the ColorBandChanged event if some other classes subscribe.
    /// </summary>
    /// <param name="sender">The sending object</param>
    /// <param name="e">Color band event arguments</param>
    protected virtual void OnColorBandChanged(object sender, ColorBandEventArgs e)
    {
      if (this.ColorBandChanged != null)
      {
        this.ColorBandChanged(this, e);
      }
    }

    /// <summary>
    /// The sender is ignored: the arguments always carry the band's current Start and End in axis
    /// values, whichever line was released.
    /// </summary>
    protected virtual void HandleLinesChanged(object sender)
    {
      this.OnColorBandChanged(this, new ColorBandEventArgs(this.Start, this.End));
    }

    /// <summary>
    /// Dispose
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Removing a new delegate instance works because delegates compare equal by target and
        // method; this detaches the handlers added in the constructors so the lines stop raising
        // ColorBandChanged after disposal.
        this.StartLine.EndDragLine -= new ColorLineToolOnDragEventHandler(HandleLinesChanged);
        this.EndLine.EndDragLine -= new ColorLineToolOnDragEventHandler(HandleLinesChanged);
      }

      base.Dispose(disposing);
    }
  }
}
