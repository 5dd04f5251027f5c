/*
 * Working-day bit flags, one bit per day, from Monday (1) to Sunday (64).
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// Define the working days
  /// </summary>
  [Flags]
  public enum WorkingDays
  {
    None = 0,
    Monday = 1,
    Tuesday = 2,
    Wednesday = 4,
    Thursday = 8,
    Friday = 16,
    Saturday = 32,
    Sunday = 64,
    /// <summary>
    /// All (127) sets every day bit, while Standard (31) covers Monday through Friday (1+2+4+8+16).
    /// </summary>
    All = 127,
    Standard = 31
  }
}
