/*
 * Extends the chart axis with a switch between automatic labels and a stored manual value format.
 * Every constructor runs CommonInit, so an axis starts in automatic mode with an empty manual
 * format. The AutoFormat setter pushes the chosen mode onto Labels, while ManualFormat only
 * reaches Labels when automatic mode is off.
 */
using Steema.TeeChart;

namespace libTeeChart
{
    public class CustomAxis : Steema.TeeChart.Axis
  {
    #region Constructors, destructors and initialisers
    #region Constructor(s)
    public CustomAxis() : base()
    {
      CommonInit();
    }

    public CustomAxis(Chart c) : base(c)
    {
      CommonInit();
    }

    public CustomAxis(System.ComponentModel.IContainer container)
      : base(container)
    {
      CommonInit();
    }

    public CustomAxis(bool horiz, bool isOtherSide, Steema.TeeChart.Chart c)
      : base(horiz, isOtherSide, c)
    {
      CommonInit();
    }

    #endregion

    /// <summary>
    /// Initialises common field variables
    /// </summary>
    private void CommonInit()
    {
      Labels.ValueFormat = "";
      Labels.Style = AxisLabelStyle.Auto;
      m_AutoFormat = true;
      m_ManualFormat = "";
    }
    #endregion

    private bool m_AutoFormat;
    private string m_ManualFormat;

    public bool AutoFormat
    {
      set
      {
        m_AutoFormat = value;
        if (value)
        {
          Labels.ValueFormat = "";
          Labels.Style = AxisLabelStyle.Auto;
        }
        else
        {
          Labels.ValueFormat = m_ManualFormat;
          Labels.Style = AxisLabelStyle.Value;
        }
      }
      get
      {
        return m_AutoFormat;
      }
    }

    public string ManualFormat
    {
      set
      {
        // The string is kept even in automatic mode, so a format set before turning AutoFormat off
        // is applied by the AutoFormat setter at that moment.
        m_ManualFormat = value;
        if (!m_AutoFormat)
        {
          Labels.ValueFormat = m_ManualFormat;
        }
      }
      get
      {
        return m_ManualFormat;
      }
    }
  }
}
