/*
 * Title visibility flag, which can be read and set.
 */
namespace LORBEREL.Common.Dom
{
  public interface IHidableTitle : ICustomizableTimelineElement
  {
    bool IsVisible { get; set; }
  }
}
