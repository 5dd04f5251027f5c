/*
 * Checks that a week number exists in a given year under a chosen first day of week and first-week
 * rule.
 */
using LORBEREL.Common.Dom;
using System;

namespace LORBEREL.Common
{
    public class WeekNumberValidator
    {
        readonly FirstWeekOfYear _firstWeekOfYear;
        readonly DayOfWeek _firstDayOfWeek;

        public WeekNumberValidator(FirstWeekOfYear firstWeekOfYear, DayOfWeek firstDayOfWeek)
        {
            _firstWeekOfYear = firstWeekOfYear;
            _firstDayOfWeek = firstDayOfWeek;
        }

        public bool IsValidWeekNumber(int weekNo, int year)
        {
            var maxNumberOfWeeksInYear = DateTimeUtils.GetNumberOfWeeksInYear(year, _firstDayOfWeek, _firstWeekOfYear);
            // Accepts 1 through the year's week count from DateTimeUtils; zero and negative
            // numbers fail.
            return 1 <= weekNo && weekNo <= maxNumberOfWeeksInYear;
        }
    }
}
