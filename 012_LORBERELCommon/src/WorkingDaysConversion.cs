/*
 * Converts a DayOfWeek into the matching single-day WorkingDays flag, so a day can be tested
 * against a working-days configuration.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common
{
    public static class WorkingDaysConversion
    {
        public static WorkingDays ToWorkingDays(this DayOfWeek value)
        {
            switch (value)
            {
                case DayOfWeek.Sunday:
                    return WorkingDays.Sunday;
                case DayOfWeek.Monday:
                    return WorkingDays.Monday;
                case DayOfWeek.Tuesday:
                    return WorkingDays.Tuesday;
                case DayOfWeek.Wednesday:
                    return WorkingDays.Wednesday;
                case DayOfWeek.Thursday:
                    return WorkingDays.Thursday;
                case DayOfWeek.Friday:
                    return WorkingDays.Friday;
                case DayOfWeek.Saturday:
                    return WorkingDays.Saturday;
                // Reached only for a value outside Sunday–Saturday, such as the integer 7 cast to
                // DayOfWeek, and throws ArgumentException.
                default:
                    throw new ArgumentException("value");
            }
        }
    }
}
