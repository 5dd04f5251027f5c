using System;

namespace LORBEREL.Common.Dom.Styles
{
  /// <summary>
  /// Enum describing possible dimension for arrows
  /// </summary>
  public enum DependencyLineEndDecorationWidth
  {
    Small,
    Medium,
    Big,
    Large = Big,
    Narrow = Small,
    Wide = Big
  }
}
