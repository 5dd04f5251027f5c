/*
 * Duration unit spellings. Nineteen distinct values, 0 to 18, follow declaration order, and the
 * names after yrs reuse them.
 */
namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// Enum for task duration format
  /// </summary>
  public enum TaskDurationFormat
  {
    days,
    weeks,
    months,
    quarters,
    years,
    wks,
    mons,
    hours,
    m,
    mins,
    minutes,
    h,
    hrs,
    d,
    w,
    q,
    qrts,
    y,
    yrs,
    /// <summary>
    /// For example, minute and minutes both hold 10, and min shares mins at 9.
    /// </summary>
    minute = minutes,
    min = mins,
    hour = hours,
    hr = hrs,
    day = days,
    week = weeks,
    wk = wks,
    month = months,
    mo = months,
    mon = mons,
    quarter = quarters,
    qrt = qrts,
    year = years,
    yr = yrs
  }
}
