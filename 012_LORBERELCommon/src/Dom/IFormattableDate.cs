/*
 * Read-only date format and week numbering for a timeline element.
 */
namespace LORBEREL.Common.Dom
{
  public interface IFormattableDate : ICustomizableTimelineElement
  {
    BrabetroDateFormat Format { get; }
    WeekNumbering WeekNumbering { get; }
  }
}
