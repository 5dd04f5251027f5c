/*
 * Line dash styles with nine distinct values, 0 to 8. Each alias reuses the value of the member it
 * equals and repeats that member's Description label.
 */
using System.ComponentModel;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// Use to describe a line type
  /// </summary>
  public enum LineType
  {
    [Description("Solid")]
    Straight,
    [Description("Square Dot")]
    Dotted,
    [Description("Dash")]
    Dash,
    [Description("Dash Dot")]
    DashDot,
    [Description("Long Dash")]
    LongDash,
    [Description("Long Dash Dot")]
    LongDashDot,
    [Description("Long Dash Dot Dot")]
    LongDashDotDot,
    /// <summary>
    /// Vertical (7) and RoundedDot (8) carry no Description.
    /// </summary>
    Vertical,
    RoundedDot,
    [Description("Solid")]
    Solid = Straight,
    [Description("Dash")]
    DottedReverse = Dash,
    [Description("Dash Dot")]
    DottedReverseDouble = DashDot,
    [Description("Long Dash")]
    DottedAndDashed = LongDash,
    [Description("Long Dash Dot")]
    DottedAndDashedReverse = LongDashDot,
    /// <summary>
    /// SquaredDot equals LongDashDotDot (6), not Dotted (1), so it carries the Long Dash Dot Dot
    /// label.
    /// </summary>
    [Description("Long Dash Dot Dot")]
    SquaredDot = LongDashDotDot
  }
}
