/*
 * Aligns dates to the hour scale. Starts are moved back to an hourly mark that shares the working
 * day's start minute, and ends are pushed forward to the next quarter-hour mark.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common
{
    public class ScaleIntervalHoursCalculator
    {
        public static System.DateTime GetStartDateAccordingToScaleForHoursAndMinutes(System.DateTime date, TimeConfiguration workingHour)
        {
            var firstWorkingHour = GetClosedWorkingHour(date, workingHour);
            // Example with a 08:30 working-day start: 10:45 keeps 10:30, while 10:15 lies before
            // 10:30, so the hour before, 09:30, is used.
            if(firstWorkingHour <= date)
            {
                return firstWorkingHour;
            }
            firstWorkingHour = firstWorkingHour.AddHours(-1);

            return firstWorkingHour;
        }
        static System.DateTime GetClosedWorkingHour(System.DateTime date, TimeConfiguration workingHour)
        {
            return new System.DateTime(date.Year, date.Month, date.Day, date.Hour, workingHour.WorkDayStart.Minutes, 0);
        }
        public static System.DateTime GetEndDateAccordingToScaleForHours(System.DateTime date)
        {
            if(!DateCanBeSetAsEndMargin(date))
            {
                date = date.AddMinutes(1);
                // Moves one minute at a time, at most 14 steps, until the minute is 0, 15, 30 or
                // 45. For example, 10:07:20 becomes 10:15:20, with the seconds untouched.
                return GetEndDateAccordingToScaleForHours(date);
            }
            return date;
        }
        static bool DateCanBeSetAsEndMargin(System.DateTime date)
        {
            if (date.Minute == 0 || date.Minute == 15 || date.Minute == 30 || date.Minute == 45)
            {
                return true;
            }
            return false;
        }
    }
}
