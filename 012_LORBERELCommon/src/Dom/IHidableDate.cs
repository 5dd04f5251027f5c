/*
 * Date visibility flag. Unlike IHidableDuration, it can be set.
 */
namespace LORBEREL.Common.Dom
{
  public interface IHidableDate : ICustomizableTimelineElement
  {
    bool IsVisible { get; set; }
  }
}
