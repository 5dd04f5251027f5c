/*
 * Read-only TaskElementPositions placement for title text.
 */
namespace LORBEREL.Common.Dom
{
  public interface IPositionableTitle : ICustomizableTimelineElement
  {
    TaskElementPositions Position { get; }
  }
}
