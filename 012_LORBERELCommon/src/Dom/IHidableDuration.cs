/*
 * Duration visibility flag, which can only be read here.
 */
namespace LORBEREL.Common.Dom
{
  public interface IHidableDuration : ICustomizableTimelineElement
  {
    bool IsVisible { get; }
  }
}
