/*
 * Exposes a read-only TextStyle, named DurationStyle, for duration text.
 */
namespace LORBEREL.Common.Dom
{
  public interface ICustomizableDuration : ICustomizableTimelineElement
  {
    Styles.TextStyle DurationStyle { get; }
  }
}
