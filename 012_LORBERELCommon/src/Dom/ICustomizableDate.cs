/*
 * Exposes a read-only TextStyle for a timeline element's date text.
 */
namespace LORBEREL.Common.Dom
{
  public interface ICustomizableDate : ICustomizableTimelineElement
  {
    Styles.TextStyle Style { get; }
  }
}
