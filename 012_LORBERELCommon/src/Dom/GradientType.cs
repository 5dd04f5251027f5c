namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// Gradient style type for the fill color to use in the timeline elements visual rendering
  /// </summary>
  public enum GradientType
  {
     Linear = 1
  }
}
