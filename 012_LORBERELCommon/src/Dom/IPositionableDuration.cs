/*
 * Read-only TaskElementPositions placement for duration text.
 */
namespace LORBEREL.Common.Dom
{
  public interface IPositionableDuration : ICustomizableTimelineElement
  {
    TaskElementPositions Position { get; }
  }
}
