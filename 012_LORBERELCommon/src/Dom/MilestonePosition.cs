namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// Describes the vertical positioning on a milestone ("Shape" element)
  /// </summary>
  public enum MilestonePosition
  {
    Above,
    Below
  }
}
