using System;

namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// Enum for task percentage completion position
  /// </summary>
  public enum TaskPercentageCompletedPosition
  {
    Hide = 0,
    Inside = 1,
    Left = 2,
    Right = 3,
    Above = 4,
    Below = 5
  }
}
