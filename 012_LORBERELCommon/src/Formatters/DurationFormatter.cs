using LORBEREL.Common.Dom;
using System;

namespace LORBEREL.Common.Formatters
{
    public static class DurationFormatter
    {

        public static DateTime GetTaskEndDateByDuration(DateTime start, DateTime end, WorkingDays workingDaysValue, TaskDurationFormat durationFormat, double durationValue, TimeConfiguration timeConfiguration)
        {
            if (durationValue == 0d)
            {
                return start;
            }

            //Setting initial task finish date found - despite millisecond / second difference
            DateTime endValue = end;
            
            int totalWorkingDays = WorkingDaysManager.GetWeekWorkingDaysNumber(workingDaysValue);
            double totalDaysLong;
            var startValue = start;
            int durationAsInt = (int) workingDaysValue;

            switch (durationFormat)
            {
                //Expected Format reference
                //1h, 1hour, 1hours, 1.5hour, 1.5hours, 1hr, 1.5hr, 1.5hrs, 1H, 1.5H, 60m, 60min, 60mins, 60M, 60MIN, 60MINS, 90m, 90min, 90mins, 90M, 90MIN, 90MINS
                case TaskDurationFormat.m:
                case TaskDurationFormat.mins:
                case TaskDurationFormat.minutes:
                    //duration format at minutes level.
                    endValue = GetDateByStartDateAndMinuteDurationValue(startValue, durationValue, durationAsInt, timeConfiguration);
                    break;

                //Expected Format reference
                //1h, 1hour, 1hours, 1.5hour, 1.5hours, 1hr, 1.5hr, 1.5hrs, 1H, 1.5H
                case TaskDurationFormat.hours:
                case TaskDurationFormat.h:
                case TaskDurationFormat.hrs:
                    endValue = GetDateByStartDateAndHourDurationValue(startValue, durationValue, durationAsInt, timeConfiguration);
                    break;

                //Expected Format reference: 03w, 03W, 03wk, 03WK, 3.50w, 3.50W, 3.50wk, 3.50WK
                case TaskDurationFormat.weeks:
                    endValue = GetDateByStartAndBusinessDaysDurationValue(startValue, durationValue * 7, 127 ,timeConfiguration);
                    break;

                //Expected Format reference: 03m, 03M, 03mo, 03MO, 3.50m, 3.50M, 3.50mo, 3.50MO
                case TaskDurationFormat.months:
                case TaskDurationFormat.mons:
                    endValue = GetDateByStartAndMonthDurationValue(startValue, durationValue, timeConfiguration);
                    break;

                //Expected Format reference: 03q, 03Q, 03qt, 03QT, 3.50q, 3.50Q, 3.50qt, 3.50QT
                case TaskDurationFormat.quarters:
                case TaskDurationFormat.q:
                case TaskDurationFormat.qrts:
                    //Quarters convert to a Month Duration
                    totalDaysLong = durationValue*3;
                    endValue = GetDateByStartAndMonthDurationValue(startValue, totalDaysLong, timeConfiguration);
                    break;

                //Expected Format reference: 03y, 03Y, 03yr, 03YR, 3.50y, 3.50Y, 3.50yr, 3.50YR
                case TaskDurationFormat.years:
                case TaskDurationFormat.y:
                case TaskDurationFormat.yrs:
                    //Years convert to a Month Duration
                    totalDaysLong = durationValue*12;
                    endValue = GetDateByStartAndMonthDurationValue(startValue, totalDaysLong, timeConfiguration);
                    break;

                //Expected Format reference
                //1d, 1.5d, 1D, 1.5D, 1day, 1days, 1.5day, 1.5days
                case TaskDurationFormat.days:
                case TaskDurationFormat.d:
                    totalDaysLong = durationValue;
                    endValue = GetDateByStartAndBusinessDaysDurationValue(startValue, totalDaysLong, durationAsInt, timeConfiguration);
                    break;

                //Expected Format reference
                //1w, 1.5w, 1W, 1.5W, 1wk, 1.5wk, 1WK, 1.5WK
                case TaskDurationFormat.wks:
                case TaskDurationFormat.w:
                    //getting total working WEEK AND DAYS - HOURS AND MINUTES MIGHT FALL RIGHT OUTSIDE OF THIS PERIOD
                    totalDaysLong = durationValue * totalWorkingDays;
                    endValue = GetDateByStartAndBusinessDaysDurationValue(startValue, totalDaysLong, durationAsInt, timeConfiguration);
                    break;
            }

            //Finished task date makes sure the Finish time does not include milliseconds
            return RemoveSecondsAndMillisecondsFromDate(endValue);
        }

        private static DateTime RemoveSecondsAndMillisecondsFromDate(DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0, 0, DateTimeKind.Utc);
        }

        private static DateTime AdjustDateIfOutOfWorkingHours(TimeConfiguration timeConfiguration, DateTime proposedDate)
        {
            TimeSpan dayTimeSpanOut = GetDayTimeSpanOutOfRange(timeConfiguration.WorkDayStart, timeConfiguration.WorkDayEnd);

            if (proposedDate.TimeOfDay.TimeBetweenInclusiveLeftAndRight(timeConfiguration.WorkDayStart, timeConfiguration.WorkDayEnd))
            {
                return proposedDate;
            }

            return proposedDate.AddTicks(dayTimeSpanOut.Ticks);
        }

        private static TimeSpan GetDayTimeSpanOutOfRange(TimeSpan start, TimeSpan end)
        {
            var endHour = new TimeSpan(24, 0, 0);

            return endHour.Subtract(end - start);
        }

        private static DateTime GetDateByStartDateAndMinuteDurationValue(DateTime startDate, double durationValue, int workingDays, TimeConfiguration timeConfiguration)
        {
            //calculating partial days by dividing minute at a time.
            double totalMinutesInOneWorkingDay = WorkingDaysManager.GetTotalMinutesInOneWorkingDay(timeConfiguration);
            double totalBusinessDays = durationValue / totalMinutesInOneWorkingDay;
            
            DateTime resultValue = AddBusinessDaysToDate(startDate, totalBusinessDays, workingDays, timeConfiguration);

            if (!timeConfiguration.Is24Hours())
            {
                AdjustEndDateAsEndOfDayIfDateIsBeginningOfDay(timeConfiguration, ref resultValue);
            }

            AdjustCalculatedEndDateToAWorkingDateTime(workingDays, timeConfiguration, ref resultValue);

            return resultValue;
        }

        private static DateTime GetDateByStartDateAndHourDurationValue(DateTime startDate, double durationValue, int workingDays, TimeConfiguration timeConfiguration)
        { 
            //Converting to Minutes.
            //calculating partial days by dividing minute at a time.
            durationValue *= 60;
            //getting total working WEEK AND DAYS - HOURS AND MINUTES MIGHT FALL RIGHT OUTSIDE OF THIS PERIOD
            double totalMinutesInOneWorkingDay = WorkingDaysManager.GetTotalMinutesInOneWorkingDay(timeConfiguration);
            double totalBusinessDays = durationValue / totalMinutesInOneWorkingDay;

            DateTime resultValue = AddBusinessDaysToDate(startDate, totalBusinessDays, workingDays, timeConfiguration);

            AdjustEndDateAsEndOfDayIfDateIsBeginningOfDay(timeConfiguration, ref resultValue);
            AdjustCalculatedEndDateToAWorkingDateTime(workingDays, timeConfiguration, ref resultValue);

            return resultValue;
        }

        private static void AdjustEndDateAsEndOfDayIfDateIsBeginningOfDay(TimeConfiguration timeConfiguration, ref DateTime proposedDate)
        {
            if (proposedDate.TimeOfDay == timeConfiguration.WorkDayStart)
            {
                proposedDate = DateTimeUtils.SetTimeOfDay(proposedDate.AddDays(-1), timeConfiguration.WorkDayEnd);
            }
        }

        private static DateTime GetDateByStartAndBusinessDaysDurationValue(DateTime startDate, double businessDays, int workingDays, TimeConfiguration timeConfiguration)
        { 
            DateTime resultValue = AddBusinessDaysToDate(startDate, businessDays, workingDays, timeConfiguration);

            AdjustEndDateAsEndOfDayIfDateIsBeginningOfDay(timeConfiguration, ref resultValue);
            AdjustCalculatedEndDateToAWorkingDateTime(workingDays, timeConfiguration, ref resultValue);

            return resultValue;
        }

        private static void AdjustCalculatedEndDateToAWorkingDateTime(int workingDays, TimeConfiguration timeConfiguration, ref DateTime proposedDate)
        {
            while (!WorkingDaysManager.DayIsWorkingDay(workingDays, proposedDate.DayOfWeek))
            {
                proposedDate = proposedDate.AddDays(-1);
            }

            proposedDate = AdjustDateIfOutOfWorkingHours(timeConfiguration, proposedDate);

            while (!WorkingDaysManager.DayIsWorkingDay(workingDays, proposedDate.DayOfWeek))
            {
                proposedDate = proposedDate.AddDays(1);
            }
        }

        private static DateTime AddBusinessDaysToDate(DateTime startDate, double durationInBusinessDays, int workingDays, TimeConfiguration timeConfiguration)
        {
            AdjustStartDateToAWorkingDateTime(ref startDate, workingDays, timeConfiguration);

            double totalMinutesInOneWorkingDay = WorkingDaysManager.GetTotalMinutesInOneWorkingDay(timeConfiguration);
            double durationInMinutes = durationInBusinessDays * totalMinutesInOneWorkingDay;
            double totalMinutesInWeek = WorkingDaysManager.GetWeekWorkingDaysNumber(workingDays) * totalMinutesInOneWorkingDay;
            int totalWorkingWeeks =  totalMinutesInWeek == 0 ? 0 : (int)(durationInMinutes / totalMinutesInWeek);
            double remainderMinutes = durationInMinutes - (totalWorkingWeeks * totalMinutesInWeek);
            int totalWorkingDays = (int) (remainderMinutes / totalMinutesInOneWorkingDay);
            double totalRemainderMinutesInLastDay = remainderMinutes - (totalWorkingDays * totalMinutesInOneWorkingDay);

            DateTime resultValue = startDate;

            resultValue = resultValue.AddDays(totalWorkingWeeks * 7);

            //Edge case for when minutes -> weeks is requested.  The startDate needs to be adjusted to align with the last working day on the work week to allow the data 
            //correctly be calculated
            if (totalWorkingDays == 0 && totalRemainderMinutesInLastDay.Equals(0.0) && totalWorkingWeeks > 0)
            {
                while (!WorkingDaysManager.DayIsWorkingDay(workingDays, resultValue.DayOfWeek))
                {
                    resultValue = resultValue.AddDays(-1);
                }
            }

            while (totalWorkingDays > 0)
            {
                resultValue = resultValue.AddDays(1);
                if (WorkingDaysManager.DayIsWorkingDay(workingDays, resultValue.DayOfWeek))
                {
                    totalWorkingDays -= 1;
                }
            }

            while (totalRemainderMinutesInLastDay > 0)
            {
                resultValue = resultValue.AddMinutes(totalRemainderMinutesInLastDay);
                if (WorkingDaysManager.DayIsWorkingDay(workingDays, resultValue.DayOfWeek))
                {
                    totalRemainderMinutesInLastDay = 0;
                }
                else
                {
                    resultValue = resultValue.AddDays(1).AddMinutes(-totalRemainderMinutesInLastDay);
                }
            }

            return resultValue;
        }

        private static void AdjustStartDateToAWorkingDateTime(ref DateTime startDate, int workingDays, TimeConfiguration timeConfiguration)
        {
            while (true)
            {
                if (!startDate.TimeOfDay.TimeBetweenInclusiveLeftAndRight(timeConfiguration.WorkDayStart, timeConfiguration.WorkDayEnd))
                {
                    if (startDate.TimeOfDay < timeConfiguration.WorkDayStart)
                    {
                        startDate = DateTimeUtils.SetTimeOfDay(startDate, timeConfiguration.WorkDayStart);
                    }
                    if (startDate.TimeOfDay > timeConfiguration.WorkDayEnd)
                    {
                        startDate = DateTimeUtils.SetTimeOfDay(startDate.AddDays(1), timeConfiguration.WorkDayStart);
                    }
                }

                if (!WorkingDaysManager.DayIsWorkingDay(workingDays, startDate.DayOfWeek))
                {
                    startDate = DateTimeUtils.SetTimeOfDay(startDate.AddDays(1), timeConfiguration.WorkDayStart);
                }
                else
                {
                    break;
                }
            }
        }

        private static DateTime GetDateByStartAndMonthDurationValue(DateTime startDate, double monthDurationValue, TimeConfiguration timeConfiguration)
        {
            AdjustStartDateToAWorkingDateTime(ref startDate, 0b1111111, timeConfiguration);

            //milestones without decimals ho straight forward - parts of the month require a bit more config
            //Separating whole months from decimal months
            int wholeMonths = Convert.ToInt32(Math.Truncate(monthDurationValue));
            //calculating whole months
            DateTime endDate = startDate.AddMonths(wholeMonths);
            //Getting the decimal - if monthDurationValue = 3.25 decimalMonths is going to be 0.25
            double decimalMonths = Convert.ToDouble(monthDurationValue - Math.Truncate(monthDurationValue));
            double totalDaysInMonth = DateTime.DaysInMonth(endDate.Year, endDate.Month);
            //taking the decimal month number (0.25) and multiplying it by total days in month (31) -->  0.25 * 31 = 7.75 tells us the number of days
            int wholdeDecimalDaysInMonth = (int)(decimalMonths * totalDaysInMonth);
            endDate = endDate.AddDays(wholdeDecimalDaysInMonth);
            //Once we have determined the number of partial days - (7.75) will take week=7 and now we need to backout the remaining odd minutes
            //ToScreen total amount of minutes into predetermined or default working day hours4
            double totalMinutesInOneWorkingDay = WorkingDaysManager.GetTotalMinutesInOneWorkingDay(timeConfiguration);
            //(0.25 * 31 = 7.75) - (7 as whole number) --> 0.75 and now multiplying by total working minutes to let us know how many minutes to add.
            double totalMinutes = (decimalMonths * totalDaysInMonth - wholdeDecimalDaysInMonth) * totalMinutesInOneWorkingDay;
            //Adding the odd number of minutes
            endDate = endDate.AddMinutes(totalMinutes);

            AdjustEndDateAsEndOfDayIfDateIsBeginningOfDay(timeConfiguration, ref endDate);
            
            // no working day check per request (PMC-1145)
            return AdjustDateIfOutOfWorkingHours(timeConfiguration, endDate);
        }
    }
}
