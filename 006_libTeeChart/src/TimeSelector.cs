using System;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace libTeeChart
{
  /// <summary>
  /// Shaded band on the bottom axis that follows a mouse drag. The start pixel is fixed at creation
  /// and only the end moves; Dispose removes the band.
  /// </summary>
  public class TimeSelector: IDisposable
  {
    /// <summary>
    /// The screen point where the selection starts.
    /// </summary>
    private readonly int m_xStart;
    public int XStart
    {
      get { return m_xStart; }
    }

    /// <summary>
    /// The screen X point where the selection ends.
    /// (Can change after initialization)
    /// </summary>
    private int m_xEnd;
    public int XEnd
    {
      get { return m_xEnd; }
      internal set { m_xEnd = value; }
    }

    /// <summary>
    /// The chart start point of the selection.
    /// </summary>
    public double XStartValue
    {
      get { return m_ColorBand.Start; }
    }

    /// <summary>
    /// The chart end point of the selection. Can be changed after
    /// creation.
    /// </summary>
    public double XEndValue
    {
      get { return m_ColorBand.End; }
    }

    private Steema.TeeChart.Tools.ColorBand m_ColorBand;

    private Steema.TeeChart.Chart m_Chart;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="start">Start screen point</param>
    /// <param name="chart">Chart reference</param>
    public TimeSelector(Point start, Steema.TeeChart.Chart chart)
    {
      m_xStart = start.X;
      // The band begins with zero width, with start and end at the same pixel, until Update moves
      // the end.
      m_xEnd = m_xStart;

      m_Chart = chart;

      m_ColorBand = new Steema.TeeChart.Tools.ColorBand(m_Chart.Chart);
      m_ColorBand.DrawBehind = false;
      m_ColorBand.Axis = m_Chart.Axes.Bottom;
      // Pixels are converted to bottom axis values at the time of the call. A later zoom or pan of
      // the axis does not change the stored values.
      m_ColorBand.Start = m_Chart.Axes.Bottom.CalcPosPoint(m_xStart);
      m_ColorBand.End = m_Chart.Axes.Bottom.CalcPosPoint(m_xEnd);
      m_ColorBand.Transparency = 80;
      m_ColorBand.Brush.Style = HatchStyle.DiagonalCross;
    }
    
    /// <summary>
    /// Update the end point of the selection. The end of the band is changed.
    /// </summary>
    /// <param name="end"></param>
    public void Update(Point end)
    {
      // XEnd stays in pixels; XEndValue reads back the converted axis value from the band.
      m_xEnd = end.X;
      m_ColorBand.End = m_Chart.Axes.Bottom.CalcPosPoint(m_xEnd);
    }


    public void Dispose()
    {
      if (m_ColorBand != null)
      {
        m_ColorBand.Dispose();
      }
    }
  }
}
