using System;
using Steema.TeeChart.Tools;

namespace libTeeChart
{
  public class CustomColorLine : ColorLine
  {
    private string m_Label;
    System.ComponentModel.IContainer components;

    /// <summary>
    /// Constructor
    /// </summary>
    public CustomColorLine()
      : base()
    {
      this.DragLine += new EventHandler(this.HandleConstLineMove);
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="c"></param>
    public CustomColorLine(CustomTeeChart c) : base(c.Chart)
    {
      this.DragLine += new EventHandler(this.HandleConstLineMove);
    }

    /// <summary>
    /// Move the line, but prevent it from moving off the chart area.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void HandleConstLineMove(object sender, EventArgs e)
    {
      // Exact type test: lines of a subclass are not clamped here.
      if ((sender != null) && (sender.GetType() == typeof(CustomColorLine)))
      {
        ColorLine l = (ColorLine)sender;

        // While dragging, the value is held within the axis minimum and maximum, so the line
        // cannot be pulled off the plot.
        if (l.Value < l.Axis.Minimum)
          l.Value = l.Axis.Minimum;
        if (l.Value > l.Axis.Maximum)
          l.Value = l.Axis.Maximum;
      }
    }

    #region Properties
    /// <summary>
    /// Determines whether vertical marker lines are shown on the chart.
    /// </summary>
    public bool Visible
    {
      // Reads and writes Pen.Visible; no other state of the line changes.
      get { return Pen.Visible; }
      set { Pen.Visible = value; }
    }

    /// <summary>
    /// Gets or sets the label associated with this line.
    /// </summary>
    public string Label
    {
      get { return m_Label; }
      // Only stored; nothing in this class draws it.
      set { m_Label = value; }
    }
    #endregion

    /// <summary>
    /// Clean-up
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        this.DragLine -= new EventHandler(this.HandleConstLineMove);
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
  }
}
