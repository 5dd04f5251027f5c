namespace LORBEREL.Common
{
  /// <summary>
  /// Applying visitor design as described here http://en.wikipedia.org/wiki/Visitor_pattern
  /// This enumeration exposes all the types of the VisualElements, tailoring the visitor implementation.
  /// It could also used instead for the Ids of the different visual elements, but thescope is too different in this case.
  /// </summary>
  public enum VisualTimelineElementType
  {
    Timeband,
    Milestone,
    Task,
    Cluster,
    Swimlane,
    SwimlaneTask,
    SwimlaneMilestone,
    Gridline,
    SwimlaneAttachedMilestone,
    SwimlaneActivity,
    ActivityLine,
    Dependency,
    SwimlaneTextBlock = SwimlaneMilestone,
    SwimlaneTaskTextBlock = SwimlaneTask
  }
}
