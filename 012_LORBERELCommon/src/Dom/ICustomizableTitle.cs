/*
 * Exposes a read-only TextStyle for an element's title text.
 */
namespace LORBEREL.Common.Dom
{
  public interface ICustomizableTitle : ICustomizableTimelineElement
  {
    Styles.TextStyle Style { get; }
  }
}
