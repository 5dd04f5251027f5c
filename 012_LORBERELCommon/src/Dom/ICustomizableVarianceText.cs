/*
 * Exposes a read-only TextStyle for an element's variance text.
 */
namespace LORBEREL.Common.Dom
{
  public interface ICustomizableVarianceText : ICustomizableTimelineElement
  {
    Styles.TextStyle Style { get; }
  }
}
