using System.ComponentModel;

namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// List of applications possible to teak a timeline
  /// </summary>
  public enum TimelineLastSavedEdition
  {
    [Description("Free")]
    Free,
    [Description("Lite")]
    Plus,
    [Description("Pro")]
    Pro,
    [Description("Plus")]
    Pmo,
    [Description("Expert")]
    Expert
  }
}
