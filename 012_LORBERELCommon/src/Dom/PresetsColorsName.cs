using System.Collections.Generic;

namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// List of the 10 colors of a theme
  /// </summary>
  public enum PresetsColorsName
  {
    TextLight,

    TextDark,

    Accent1,
    Accent2,
    Accent3,
    Accent4,
    Accent5,
    Accent6,

    Accent7,

    Accent8
  }
}
