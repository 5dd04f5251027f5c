using LORBEREL.Common.Visual;

namespace LORBEREL.Common
{
  /// <summary>
  /// This enumeration is to be used to deal with the ids of the <see cref="LORBEREL.Common.Visual.VisualTimelineElementPart"/>
  /// instances.
  /// </summary>
  public enum VisualTaskElementPart
  {
    Title,
    JoinedDate,
    StartDate,
    EndDate,
    Duration,
    Shape,
    TextPercentage,
    ShapePercentage,
    HorizontalConnector,
    LeftVerticalConnector,
    RightVerticalConnector,
    MiddleVerticalConnector,
    BaselineShape,
    Variance
  }
}
