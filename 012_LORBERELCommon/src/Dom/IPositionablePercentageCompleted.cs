/*
 * Read-only TaskElementPositions placement for percentage-completed text.
 */
namespace LORBEREL.Common.Dom
{
  public interface IPositionablePercentageCompleted : ICustomizableTimelineElement
  {
    TaskElementPositions Position { get; }
  }
}
