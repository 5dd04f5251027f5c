using System.ComponentModel;

namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// This enum represents following milestone shape type properties
  /// </summary>
  public enum MilestoneShapes
  {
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

    [Description("Pole")]
    Void,

    Circle,

    [Description("Left Triangle Flag")]
    LeftFlag,

    [Description("Wave Flag")]
    Wave
  }
}
