/*
 * Labels every day column with a localized "Day" caption plus a 1-based day number. The number
 * counts all calendar days or, with work hours on, working days only.
 */
using System;
using LORBEREL.Common.Resources.Dom;

namespace LORBEREL.Common.Formatters.Scale
{
    /// <summary>
    /// Formatter for segment of DateTime used by the graphical scale
    /// </summary>
    internal sealed class ScaleInDaysWithCaptionsFormatter : BaseScaleFormatter
    {
        public override string GetStringFormat(IRange<DateTime> segment)
        {
            if (!ScaleFormatterSettingsHour.UseWorkHour)
                return string.Format("{0} {1}", LocalizeUnitName("Day"),
                    GetNumberOfDays(DateTimeScale.Range.Start, segment.Start));

            return FormatAsWorkDays(segment);
        }

        /// <summary>
        /// Subtracts non-working days from the inclusive calendar count. With Monday to Friday
        /// working and the range starting on a Monday, a Saturday column counts 6 days minus 1 and
        /// reads "Day 5".
        /// </summary>
        private string FormatAsWorkDays(IRange<DateTime> segment)
        {           
            var nonWorkingDays = GetNumberOfNonWorkingDays(DateTimeScale.Range.Start, segment.Start);
            var numberOfDays = GetNumberOfDays(DateTimeScale.Range.Start, segment.Start) - nonWorkingDays;
            return string.Format("{0} {1}", LocalizeUnitName("Day"), numberOfDays);
        }

        private int GetNumberOfNonWorkingDays(DateTime start, DateTime end)
        {
            var counter = 0;
            for (; start.Date <= end.Date; start = start.AddDays(1))
            {
                if (!WorkingDaysManager.DayIsWorkingDay(ScaleFormatterSettingsHour.WorkingDays, start.DayOfWeek)) counter++;
            }
            return counter;
        }

        /// <summary>
        /// Counts dates from start to end inclusive by stepping one day at a time, so equal dates
        /// give 1 and an end before the start gives 0.
        /// </summary>
        private int GetNumberOfDays(DateTime start, DateTime end)
        {
            var counter = 0;
            for (; start.Date <= end.Date; start = start.AddDays(1))
            {
                counter++;
            }
            return counter;
        }
    }
}
