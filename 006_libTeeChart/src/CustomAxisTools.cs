using System;
using System.Collections.Generic;
using Steema.TeeChart;
using System.Drawing;

namespace libTeeChart
{
  public class CustomAxisTools
  {
    /// <summary>
    /// Pixels added on the outside of an axis rectangle that still count as a hit.
    /// </summary>
    public static readonly int CLOSETOAXISSENS = 15;
    #region Close to axis helper functions

    /// <summary>
    /// Axis scan for current mouse position. If one of the axes within the list axes 
    /// matches the mouse position it is returned.
    /// </summary>
    /// <param name="x">The x mouse position</param>
    /// <param name="y">The y mouse position</param>
    /// <param name="allYAxis">List of axes to check</param>
    /// <returns>Null or an axis that is within the range of the mouse coordinate.</returns>
    public static Axis CloseToAxis(int x, int y, ICollection<Axis> allYAxis)
    {
      // Returns the first match in enumeration order, so where zones overlap the collection order
      // decides. Returns null for an empty collection or no match.
      foreach (Axis axis in allYAxis)
      {
        if (CustomAxisTools.CloseToAxis(x, y, axis))
        {
          return axis;
        }
      }
      return null;
    }

    public static CustomAxis CloseToAxis(int x, int y, ICollection<CustomAxis> allYAxis)
    {
      foreach (CustomAxis axis in allYAxis)
      {
        if (CloseToAxis(x, y, axis))
        {
          return axis;
        }
      }
      return null;
    }

    /// <summary>
    /// Axis scan for current mouse position. If the axis matches the mouse position it is returned.
    /// </summary>
    /// <param name="x">Mouse position</param>
    /// <param name="y">Mouse position</param>
    /// <param name="axis">and axis</param>
    /// <returns>Null or the provided axis</returns>
    public static Axis CloseToSingleAxis(int x, int y, Axis axis)
    {
      if (CloseToAxis(x, y, axis))
      {
        return axis;
      }
      return null;
    }

    /// <summary>
    /// Test if the mouse is in the range around the axis passed.
    /// Horizontal, Verticle, OtherSide all have different tests.
    /// </summary>
    /// <param name="x">Mouse pos to check</param>
    /// <param name="y">Mouse pos to check</param>
    /// <param name="axis">Axis to check</param>
    /// <returns>true if is within the range or
    /// false if is not</returns>
    public static bool CloseToAxis(int x, int y, Axis axis)
    {
      Rectangle rec = axis.AxisRect();
      Rectangle recTemp = rec;

      if (axis.Horizontal)
      {
        // Horizontal axes grow downward and right-hand axes grow to the right. Other vertical axes
        // grow to the left, with the width widened by the same amount so the right edge stays put.
        recTemp = new Rectangle(rec.X, rec.Y,
          rec.Width, rec.Height + CLOSETOAXISSENS);
      }
      else
      if (axis.OtherSide)
      {
        recTemp = new Rectangle(rec.X, rec.Y,
         rec.Width + CLOSETOAXISSENS, rec.Height);
      }
      else
      {
        recTemp = new Rectangle(rec.X - CLOSETOAXISSENS, rec.Y,
         rec.Width + CLOSETOAXISSENS, rec.Height);
      }

      // Rectangle.Contains excludes the right and bottom edges.
      if (recTemp.Contains(x, y))
      {
        return true;
      }

      return false;
    }
    #endregion

  }
}
