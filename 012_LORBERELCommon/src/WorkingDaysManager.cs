/*
 * Answers working-day questions for a timeline: whether a weekday is a working day, how many
 * working days a week has, and how many business days, hours or minutes lie between two
 * date-times. The minute count is the core. It counts whole working days in the inclusive date
 * range with the obsolete day-counting method and multiplies them by the working-day length from
 * TimeConfiguration. It then removes the unworked part of the first and last days. Business days
 * and hours divide that minute count, and the variance method gives it a sign depending on which
 * date comes first.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common
{
    public static class WorkingDaysManager
    {
        /// <summary>
        /// This is not readonly, so an assignment anywhere changes it for every later reader.
        /// </summary>
        public static WorkingDays DefaultWorkingDays = WorkingDays.Standard;
        /// <summary>
        /// Checks if a DayOfWeek is a working day
        /// Example of use is checking if a day from an entity Calendar Date is a working day and it will be taken into account for calculations.
        /// On a Calendar Date we don't have a date to make a DateTime object and evauluate it on that way with the <see cref="DayIsWorkingDay(LORBEREL.Common.Dom.WorkingDays,System.DateTime)"/>.
        /// </summary>
        /// <param name="workingDaysConfiguration">Working days in working week for the timeline</param>
        /// <param name="dayOfWeek">Day of week to be checked weather it's a working day or not</param>
        /// <returns></returns>
        public static bool DayIsWorkingDay(int workingDaysConfiguration, DayOfWeek dayOfWeek)
        {
            // The integer is cast without a range check, so any bit pattern is accepted and tested
            // as flags.
            return DayIsWorkingDay((WorkingDays) workingDaysConfiguration, dayOfWeek);
        }

        public static bool DayIsWorkingDay(WorkingDays workingDaysConfiguration, DayOfWeek dayOfWeek)
        {
            var checkWorkingFlag = dayOfWeek.ToWorkingDays();
            // True when that day's flag is set; the other flags in the configuration do not
            // matter.
            return workingDaysConfiguration.HasFlag(checkWorkingFlag);
        }

        public static bool DayIsWorkingDay(WorkingDays workingDaysConfiguration, DateTime date)
        {
            return DayIsWorkingDay(workingDaysConfiguration, date.DayOfWeek);
        }

        public static bool DayIsWorkingDay(DayOfWeek dayOfWeek, WorkingDays workingDaysConfiguration)
        {
            return DayIsWorkingDay(workingDaysConfiguration, dayOfWeek);
        }

        public static int GetWeekWorkingDaysNumber(int workingDaysValue)
        {
            return GetWeekWorkingDaysNumber((WorkingDays) workingDaysValue);
        }

        public static int GetWeekWorkingDaysNumber(this WorkingDays weekWorkingDays)
        {
            // Counts each of the seven day flags that is set, so the result ranges from 0 to 7.
            int weekWorkingDaysNumber = 0;
            if (weekWorkingDays.HasFlag(WorkingDays.Monday))
            {
                weekWorkingDaysNumber++;
            }
            if (weekWorkingDays.HasFlag(WorkingDays.Tuesday))
            {
                weekWorkingDaysNumber++;
            }
            if (weekWorkingDays.HasFlag(WorkingDays.Wednesday))
            {
                weekWorkingDaysNumber++;
            }
            if (weekWorkingDays.HasFlag(WorkingDays.Thursday))
            {
                weekWorkingDaysNumber++;
            }
            if (weekWorkingDays.HasFlag(WorkingDays.Friday))
            {
                weekWorkingDaysNumber++;
            }
            if (weekWorkingDays.HasFlag(WorkingDays.Saturday))
            {
                weekWorkingDaysNumber++;
            }
            if (weekWorkingDays.HasFlag(WorkingDays.Sunday))
            {
                weekWorkingDaysNumber++;
            }
            return weekWorkingDaysNumber;
        }

        /// <summary>
        /// [Deprecated] Base methode for the new implementations when there was nor working days Configuration nor working time.
        /// </summary>
        /// <param name="startDate">Calculation base start date. All time will be ignored.</param>
        /// <param name="endDate">Calculation base end date. All time will be ignored.</param>
        /// <param name="weekWorkingDays">Working days number. This is a weak approach. </param>
        /// <returns></returns>
        [Obsolete("Use the method with TimeConfiguration")]
        public static double GetBusinessDaysBetweenTwoDates(DateTime startDate, DateTime endDate, int weekWorkingDays)
        {
            // Whole weeks are removed arithmetically, and only the leftover days are checked one
            // by one. Example with Saturday and Sunday off, Monday to the next Wednesday: 9 + 1 =
            // 10 days, one full week removes 2, leaving 8. The 3 remaining days are walked back
            // from Wednesday, all are working days, so the result is 8.
            int workingDaysNumber = GetWeekWorkingDaysNumber(weekWorkingDays); //7 gets replaced with 5 working days
            int notWorkingDaysNumber = 7 - workingDaysNumber; //7 gets replaced with 2 not-working days
            // The count is inclusive, and (int) drops any fraction.
            // GetBusinessMinutesBetweenTwoDates passes .Date values, so only whole days reach here
            // from that caller.
            int totalDays = (int) (endDate - startDate).TotalDays + 1;
            int noOfWeeksBetweenTheDates = totalDays / 7;
            int remainingDays = totalDays % 7;
            totalDays = totalDays - noOfWeeksBetweenTheDates * (notWorkingDaysNumber);
            DateTime countingStartDate = startDate;
            bool isIncrementDate = true;
            // Either end gives the same count, because the days not walked always form whole
            // weeks. This walks back from endDate when its weekday is later in the Sunday-first
            // order. Otherwise it walks forward from startDate: Friday to Monday checks Friday,
            // Saturday, Sunday and Monday, then keeps 2.
            if (startDate.DayOfWeek < endDate.DayOfWeek)
            {
                countingStartDate = endDate;
                isIncrementDate = false;
            }
            while (remainingDays > 0)
            {
                if (!DayIsWorkingDay(weekWorkingDays, countingStartDate.DayOfWeek))
                {
                    totalDays--;
                }
                remainingDays -= 1;
                countingStartDate = countingStartDate.AddDays((isIncrementDate ? 1 : -1));
            }
            return totalDays;
        }

        public static double GetVarianceBusinessDaysBetweenTwoDates(DateTime plannedEndDate, DateTime actualEndDate,
                                                                    int weekWorkingDays, TimeConfiguration timeConfiguration)
        {
            // The result is negative when the actual end comes before the planned one, and
            // positive when it comes after.
            double variance = plannedEndDate > actualEndDate
                      ? -GetBusinessDaysBetweenTwoDates(actualEndDate, plannedEndDate, weekWorkingDays,
                                                        timeConfiguration)
                      : GetBusinessDaysBetweenTwoDates(plannedEndDate, actualEndDate, weekWorkingDays, timeConfiguration);
            return variance;
        }

        public static double GetBusinessDaysBetweenTwoDates(DateTime startDate, DateTime endDate,
                                                   int weekWorkingDays, TimeConfiguration timeConfiguration)
        {
            double totalMinutesInOneWorkingDay = GetTotalMinutesInOneWorkingDay(timeConfiguration);
            
            var businessMinutes = GetBusinessMinutesBetweenTwoDates(startDate, endDate, weekWorkingDays, timeConfiguration);
            // Expresses business minutes in working-day units, so with an 8-hour day, 600 minutes
            // are 1.25 days. A zero-length working day divides by zero as a double and gives
            // infinity or NaN instead of throwing.
            return businessMinutes / totalMinutesInOneWorkingDay;
        }

        public static double GetBusinessHoursBetweenTwoDates(DateTime startDate, DateTime endDate,
                                                      int weekWorkingDays, TimeConfiguration timeConfiguration)
        {
            const double minutesInHour = 60d;
            var businessMinutes = GetBusinessMinutesBetweenTwoDates(startDate, endDate, weekWorkingDays, timeConfiguration);

            return businessMinutes / minutesInHour;
        }
        public static double GetBusinessMinutesBetweenTwoDates(DateTime startDate, DateTime endDate,
                                                      int weekWorkingDays, TimeConfiguration timeConfiguration)
        {
            // Counts every working day in the inclusive date range as a full day, then subtracts
            // the parts outside the interval. Example with 08:00–16:00 (480 minutes), Monday 10:00
            // to Tuesday 12:00: 2 days give 960 minutes. The start trims 120 and the end trims
            // 240, leaving 600 minutes, which is 10 hours.
            double businessDays = GetBusinessDaysBetweenTwoDates(startDate.Date, endDate.Date, weekWorkingDays);
            double totalMinutesInOneWorkingDay = GetTotalMinutesInOneWorkingDay(timeConfiguration);
            var totalMinutesInWorkingDays = businessDays * totalMinutesInOneWorkingDay;
            
            var nonWorkingMinutesTillTheStartOfDay = GetNonWorkingMinutesTillTheStartOfDay(startDate, weekWorkingDays, timeConfiguration);
            var nonWorkingMinutesTillTheEndOfDay = GetNonWorkingMinutesTillTheEndOfDay(endDate, weekWorkingDays, timeConfiguration);
            return totalMinutesInWorkingDays - nonWorkingMinutesTillTheStartOfDay - nonWorkingMinutesTillTheEndOfDay;
        }

        private static double GetNonWorkingMinutesTillTheStartOfDay(DateTime startDate, int weekWorkingDays, TimeConfiguration timeConfiguration)
        {
            // A non-working start day was already left out of the day count, so nothing is trimmed
            // for it.
            if (DayIsWorkingDay(weekWorkingDays, startDate.DayOfWeek))
            {
                if (startDate.TimeOfDay.TimeBetweenInclusiveLeftAndRight(timeConfiguration.WorkDayStart,
                                                                         timeConfiguration.WorkDayEnd))
                {
                    // Inside working hours, the minutes already passed since the day's start are
                    // trimmed. Before the start nothing is trimmed, and after the end the whole
                    // day is.
                    return (startDate.TimeOfDay - timeConfiguration.WorkDayStart).TotalMinutes;
                }
                
                if (startDate.TimeOfDay < timeConfiguration.WorkDayStart)
                {
                    return 0;
                }
                
                if (startDate.TimeOfDay > timeConfiguration.WorkDayEnd)
                {
                    return GetTotalMinutesInOneWorkingDay(timeConfiguration);
                }
            }
            return 0;
        }

        private static double GetNonWorkingMinutesTillTheEndOfDay(DateTime endDate, int weekWorkingDays, TimeConfiguration timeConfiguration)
        {
            if (DayIsWorkingDay(weekWorkingDays, endDate.DayOfWeek))
            {
                if (endDate.TimeOfDay.TimeBetweenInclusiveLeftAndRight(timeConfiguration.WorkDayStart,
                                                                       timeConfiguration.WorkDayEnd))
                {
                    // Trims the rest of the working day after endDate. In 24-hour mode one extra
                    // minute is added, matching the 24 * 60 day length that
                    // GetTotalMinutesInOneWorkingDay uses there.
                    var timeToStartOfNextWorkDay = (timeConfiguration.WorkDayEnd - endDate.TimeOfDay).TotalMinutes;
                    return timeConfiguration.Is24Hours() ? timeToStartOfNextWorkDay + 1 : timeToStartOfNextWorkDay;
                }
                
                if (endDate.TimeOfDay < timeConfiguration.WorkDayStart)
                {
                    // Ending before work starts removes the whole day's working time; ending after
                    // work ends trims nothing.
                    var timeToStartOfNextWorkDay= (timeConfiguration.WorkDayEnd - timeConfiguration.WorkDayStart).TotalMinutes;
                    return timeConfiguration.Is24Hours() ? timeToStartOfNextWorkDay + 1 : timeToStartOfNextWorkDay;
                }
                
                return 0;
            }
            
            return 0;
        }

        public static double GetMonthsDurationByStartDateAndEndDate(DateTime startDate, DateTime endDate)
        {
            // Adds the whole months between the two dates' months to the inclusive day span
            // divided by the length of the end month. Jan 10 to Mar 20 gives 2 + (20 - 10 + 1) /
            // 31 = 2.35, and Jan 1 to Jan 31 gives exactly 1.
            var monthsDifference = (endDate.Year - startDate.Year)*12 + endDate.Month - startDate.Month;
            var daysInMonth = DateTime.DaysInMonth(endDate.Year, endDate.Month);
            return monthsDifference + ((endDate.Day - startDate.Day + 1)/Convert.ToDouble(daysInMonth));
        }

        public static double GetTotalMinutesInOneWorkingDay(TimeConfiguration timeConfiguration)
        {
            // Outside 24-hour mode the length is the end minus the start, so 08:00–16:00 gives
            // 480.
            if (!timeConfiguration.Is24Hours())
                return (timeConfiguration.WorkDayEnd - timeConfiguration.WorkDayStart).TotalMinutes;
            
            return 24 * 60;
        }

        public static DateTime ToWorkingDay(DateTime date, WorkingDays workingDays)
        {
            // Moves forward one day at a time, keeping the time of day, until it reaches a working
            // day. The loop ends only if at least one weekday is set in workingDays.
            while (!DayIsWorkingDay(workingDays, date.DayOfWeek))
            {
                date = date.AddDays(1);
            }
           return date;
        }


    }
}
