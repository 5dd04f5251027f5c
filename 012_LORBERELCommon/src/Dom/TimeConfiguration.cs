/*
 * Plain holder of the time-use flag and the working-day start and end times.
 */
using System;

namespace LORBEREL.Common.Dom
{
  [Serializable]
  public class TimeConfiguration
  {
    public bool UseTime { get; set; }
    public TimeSpan WorkDayStart { get; set; }
    public TimeSpan WorkDayEnd { get; set; }
  }
}
