using System;

namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// Option value to know what property needs to be kept the same
  /// </summary>
  [Flags]
  public enum PreserveFormattingOnApplyStyleOptions
  {
    /// <summary>
    /// Option to do not keep customations done by user, so all customations will be deleted
    /// </summary>
    None = 0,

    /// <summary>
    /// Option to keep shape formatting unchanged
    /// </summary>
    KeepItemsShapes = 1,

    /// <summary>
    /// Option to keep colors unchanged
    /// </summary>
    KeepColors = 2,

    /// <summary>
    /// Option to keep Items text positions unchanged
    /// </summary>
    KeepItemsTextPositions = 4,

    /// <summary>
    /// Option to keep Items visibility unchanged
    /// </summary>
    KeepItemsVisibility = 8
  }
}
