/*
 * Read-only TaskDurationFormat used for an element's duration text.
 */
namespace LORBEREL.Common.Dom
{
  public interface IFormattableDuration : ICustomizableTimelineElement
  {
    TaskDurationFormat Format { get; }
  }
}
