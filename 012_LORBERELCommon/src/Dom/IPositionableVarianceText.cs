/*
 * Read-only TaskElementPositions placement for variance text.
 */
namespace LORBEREL.Common.Dom
{
  public interface IPositionableVarianceText : ICustomizableTimelineElement
  {
    TaskElementPositions Position { get; }
  }
}
