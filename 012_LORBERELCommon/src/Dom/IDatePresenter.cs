using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// To be implemented by items eligible to a date formatting and weeknumbering.
  /// </summary>
  public interface IDatePresenter
  {
    BrabetroDateFormat DateFormat { get; set; }
    WeekNumbering WeekNumbering { get; set; }
  }
}
