using System;

namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// Options identifiers to know which properties are impacted by changing the PvA style
  /// </summary>
  [Flags]
  public enum PvADeviatedItemsStyleOptions
  {
    None = 0,
    UseActualShapesColor = 1,
    UseActualShapesOutline = 2,
    UseTitleColor = 4,
    UseBaselineShapeColor = 8,
    UseVarianceColor = 16,
    Standard = 14
  }
}
