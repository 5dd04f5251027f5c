/*
 * Settable view of a milestone: date, title, placement, color, size, text, shape and connector
 * styles, visibility, date format and hyperlink can all be assigned.
 */
using System;

namespace LORBEREL.Common.Dom
{
  public interface IMilestoneAcceptChanges
  {
    DateTime Date { get; set; }
    string Title { get; set; }
    Guid Id { get; }
    Guid RelatedTaskId { get; }
    bool IsBelowTimeband { get; set; }
    Color Color { get; set; }
    /// <summary>
    /// ShapeType, Position, Id, RelatedTaskId, NeedSwapWidthAndHeight and HasPole have only
    /// getters, so this interface cannot change them.
    /// </summary>
    MilestoneShapes ShapeType { get; }
    MilestoneShapeSize ShapeSize { get; set; }
    double Width { get; set; }
    double Height { get; set; }
    Styles.TextStyle TitleStyle { get; set; }
    Styles.TextStyle DateStyle { get; set; }
    Styles.ShapeStyle ShapeStyle { get; set; }
    Styles.LineStyle ConnectorStyle { get; set; }
    VisualOffset Position { get; }
    bool IsVisible { get; set; }
    BrabetroDateFormat DateFormat { get; set; }
    Hyperlink Hyperlink { get; set; }
    bool NeedSwapWidthAndHeight { get; }
    bool HasPole { get; }
  }
}
