namespace LORBEREL.Common
{
  /// <summary>
  /// This enumeration is to be used to identify all the elements involved in the draw of a Milestone in a Visual tree,
  /// for the context of LORBEREL Swimlanes.
  /// </summary>
  public enum VisualSwimlaneAttachedMilestoneElementPart
  {
    Title,
    Date,
    Shape,
    Connector,
    Variance,
    MilestoneShape = Shape
  }
}
