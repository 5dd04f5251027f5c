/*
 * Milestone shape settings. Id is read-only, while color, shape type, size, width and height can
 * all be set.
 */
using System;

namespace LORBEREL.Common.Dom
{
  public interface ICustomizableMilestoneShape : ICustomizableTimelineElement
  {
    Guid Id { get; }
    Color Color { get; set; }
    MilestoneShapes ShapeType { get; set; }
    MilestoneShapeSize ShapeSize { get; set; }
    Double Width { get; set; }
    Double Height { get; set; }
  }
}
