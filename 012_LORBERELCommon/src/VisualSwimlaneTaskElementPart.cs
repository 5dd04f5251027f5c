namespace LORBEREL.Common
{
  /// <summary>
  /// This enumeration is to be used to identify all the elements involved in the draw of a Task in a Visual tree,
  /// for the context of LORBEREL Swimlanes.
  /// </summary>
  public enum VisualSwimlaneTaskElementPart
  {
    Title,
    JoinedDate,
    StartDate,
    EndDate,
    Duration,
    Shape,
    TextPercentage,
    ShapePercentage,
    BaselineShape,
    Variance
  }
}
