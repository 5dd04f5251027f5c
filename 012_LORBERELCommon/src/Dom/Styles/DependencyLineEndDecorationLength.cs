using System;

namespace LORBEREL.Common.Dom.Styles
{
  /// <summary>
  /// Enum describing possible dimenstion for arrows
  /// </summary>
  public enum DependencyLineEndDecorationLength
  {
    Small,
    Medium,
    Big,
    Short = Small,
    Long = Big
  }
}
