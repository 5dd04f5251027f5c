using LORBEREL.Common.Visual;

namespace LORBEREL.Common
{
  /// <summary>
  /// This enumeration define every element part of a single activity element.
  /// In each activity element, some part can be repeated according to the number of items in the activity.
  /// ElementPart in this case corresponds to the ElementIndex in VisualSwimlaneActivityElement.
  /// </summary>
  public enum VisualSwimlaneActivityElementPart
  {
    BackgroundRectangle,
    Header,
    HeaderRectangle
  }
}
