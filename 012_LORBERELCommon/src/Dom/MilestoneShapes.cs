/*
 * Milestone shape choices with 24 distinct values, 0 to 23, assigned in declaration order,
 * followed by alias names that reuse those values. Description attributes supply display labels.
 */
using System.ComponentModel;

namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// This enum represents following milestone shape type properties
  /// </summary>
  public enum MilestoneShapes
  {
    /// <summary>
    /// Values are implicit, so inserting a member would shift every stored number after it.
    /// </summary>
    Triangle,

    Diamond,

    [Description("Triangle Flag")]
    Flag,

    Rectangle,

    [Description("Rounded Rectangle")]
    RoundedRectangle,

    [Description("Trapezoid Flipped")]
    TrapezoidFlipped,
    Parallelogram,

    Chevron,

    Teardrop,

    Leaf,

    [Description("Up Arrow")]
    UpArrow,

    [Description("Down Arrow")]
    DownArrow,

    Cross,

    [Description("Star 5 Point")]
    Star5Point,

    [Description("Star 8 Point")]
    Star8Point,

    Heart,

    /// <summary>
    /// Void (16) carries the label Pole, as does its alias DownTriangleNoBackNoBorder.
    /// </summary>
    [Description("Pole")]
    Void,

    Circle,

    [Description("Left Triangle Flag")]
    LeftFlag,

    [Description("Wave Flag")]
    Wave,

    /// <summary>
    /// Polygon, Image, InvertedTriangle and LeftTriangle carry no Description.
    /// </summary>
    Polygon,

    Image,

    InvertedTriangle,

    LeftTriangle,

    DownTriangle = InvertedTriangle,

    [Description("Pole")]
    DownTriangleNoBackNoBorder = Void,

    [Description("Rectangle")]
    Square = Rectangle,

    [Description("Rounded Rectangle")]
    RoundedSquare = RoundedRectangle,

    [Description("Trapezoid Flipped")]
    Trapezoid = TrapezoidFlipped,

    [Description("Teardrop")]
    Tear = Teardrop,

    [Description("Cross")]
    Plus = Cross,

    [Description("Star 5 Point")]
    Star_5Points = Star5Point,

    [Description("Star 8 Point")]
    Star_8Points = Star8Point,

    /// <summary>
    /// Both DiagonalRoundedRectangle and RoundedDiagonalSquare equal Leaf (9).
    /// </summary>
    [Description("Leaf")]
    DiagonalRoundedRectangle = Leaf,

    [Description("Leaf")]
    RoundedDiagonalSquare = Leaf
  }
}
