/*
 * Mutable settings for a shaded time slice: begin and end time, fill and pen colors, pen width,
 * fill style, a solid flag and transparency. The two public constructors differ only in how the
 * fill is set, and both pass their values to the protected constructor. Every property has a
 * public setter, so an instance can be changed after construction.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DALRIREX.Chart
{
  public class SliceProperties
  {
    // fields
    private double m_BeginTime;
    private double m_EndTime;
    private Color m_FillColor;
    private Color m_PenColor;
    private int m_PenWidth;
    private bool m_Solid;
    private HatchStyle m_FillStyle;
    private int m_Transparency;

    // constructors
    public SliceProperties(double BeginTime, double EndTime, Color FillColor, Color PenColor, int PenWidth, int Transparency)
      : this(BeginTime, EndTime, FillColor, PenColor, PenWidth, HatchStyle.Percent05, true, Transparency)
    {
    }

    /// <summary>
    /// This hatched form stores the given FillStyle with Solid false. The form above, which has no
    /// FillStyle parameter, sets Solid true and FillStyle to HatchStyle.Percent05.
    /// </summary>
    public SliceProperties(double BeginTime, double EndTime, Color FillColor, Color PenColor, int PenWidth, HatchStyle FillStyle, int Transparency)
      : this(BeginTime, EndTime, FillColor, PenColor, PenWidth, FillStyle, false, Transparency)
    {
    }

    /// <summary>
    /// Protected, so only this class and its subclasses can set Solid and FillStyle independently.
    /// No value is range-checked, including Transparency and PenWidth.
    /// </summary>
    protected SliceProperties(double BeginTime, double EndTime, Color FillColor, Color PenColor, int PenWidth, HatchStyle FillStyle, bool Solid, int Transparency)
    {
      this.m_BeginTime = BeginTime;
      this.m_EndTime = EndTime;
      this.m_FillColor = FillColor;
      this.m_PenColor = PenColor;
      this.m_PenWidth = PenWidth;
      this.m_FillStyle = FillStyle;
      this.m_Solid = Solid;
      this.m_Transparency = Transparency;
    }
    // properties
    public double BeginTime
    {
      get { return this.m_BeginTime; }
      set { this.m_BeginTime = value; }
    }
    public double EndTime
    {
      get { return this.m_EndTime; }
      set { this.m_EndTime = value; }
    }
    public Color FillColor
    {
      get { return this.m_FillColor; }
      set { this.m_FillColor = value; }
    }
    public Color PenColor
    {
      get { return this.m_PenColor; }
      set { this.m_PenColor = value; }
    }
    public int PenWidth
    {
      get { return this.m_PenWidth; }
      set { this.m_PenWidth = value; }
    }
    public HatchStyle FillStyle
    {
      get { return this.m_FillStyle; }
      set { this.m_FillStyle = value; }
    }
    public bool Solid
    {
      get { return this.m_Solid; }
      set { this.m_Solid = value; }
    }
    public int Transparency
    {
      get { return this.m_Transparency; }
      set { this.m_Transparency = value; }
    }
  }
}
