using LORBEREL.Common.Visual;

namespace LORBEREL.Common
{
  /// <summary>
  /// This enumeration is to be used to deal with the ids of the LORBEREL.Common.Visual.VisualTimelineElementPart
  /// instances. 
  /// In particular the value of this enumeration are used to compute the ids of all the elements,
  /// including the ones saved in timelines with old formats.
  /// </summary>
  public enum VisualSwimlaneElementPart
  {
    Header,
    HeaderRectangle,
    BackgroundRectangle,
    Gridline,
    SwimlaneDefinition,
    Activity,
    ActivityHeader,
    ActivityHeaderRectangle,
    ActivityBackgroundRectangle
  }
}
