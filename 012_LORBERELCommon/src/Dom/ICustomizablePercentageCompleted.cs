/*
 * Exposes a read-only TextStyle for the percentage-completed text.
 */
namespace LORBEREL.Common.Dom
{
  public interface ICustomizablePercentageCompleted : ICustomizableTimelineElement
  {
    Styles.TextStyle PercentageCompletedStyle { get; }
  }
}
