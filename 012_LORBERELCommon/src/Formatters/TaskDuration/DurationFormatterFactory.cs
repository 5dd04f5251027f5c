/*
 * Maps each TaskDurationFormat value to a formatter for it. Each family (minutes, hours, days,
 * weeks, months, quarters, years) has one class that computes the value, and its variants change
 * only the unit key. Each call builds a fresh LocalizedStrings from the culture name and gives it
 * to the new formatter, together with the working days and time configuration passed in.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public class DurationFormatterFactory
    {
        /// <summary>
        /// Returns a new instance on every call and keeps nothing. cultureInfoName decides both the
        /// language of the unit words and the number format of the output.
        /// </summary>
        public static BaseDurationFormatter Create(TaskDurationFormat durationFormat, WorkingDays workingDays, string cultureInfoName, TimeConfiguration timeConfiguration)
        {
            var localizedStrings = new LocalizedStrings(cultureInfoName);
            switch (durationFormat)
            {
                // Minute formats: "m" uses one key for every count, while "mins" and "minutes"
                // choose a singular or plural key. All three count business minutes.
                case TaskDurationFormat.m:
                    return new MDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                case TaskDurationFormat.mins:
                    return new MinsDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                case TaskDurationFormat.minutes:
                    return new MinutesDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                // Hour formats follow the same pattern and count business hours with the working
                // days and time configuration.
                case TaskDurationFormat.h:
                    return new HDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                case TaskDurationFormat.hrs:
                    return new HrsDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                case TaskDurationFormat.hours:
                    return new HoursDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                // Day formats count business days; "d" keeps a single key, and "days" switches to
                // "day" at exactly ±1.
                case TaskDurationFormat.d:
                    return new DDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                case TaskDurationFormat.days:
                    return new DaysDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                // Month formats count months from the two dates only, so the working days and
                // hours have no effect on the value.
                case TaskDurationFormat.mons:
                    return new MonsDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                case TaskDurationFormat.months:
                    return new MonthsDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                // Quarter formats take the same month count divided by three.
                case TaskDurationFormat.q:
                    return new QDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                case TaskDurationFormat.qrts:
                    return new QrtsDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                case TaskDurationFormat.quarters:
                    return new QuartersDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                // Week formats divide business minutes by the minutes in a working week. The
                // "weeks" and "w" formatters both derive from WksDurationFormatter.
                case TaskDurationFormat.weeks:
                    return new WeeksDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                case TaskDurationFormat.wks:
                    return new WksDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                case TaskDurationFormat.w:
                    return new WDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                // Year formats take the month count divided by twelve.
                case TaskDurationFormat.y:
                    return new YDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                case TaskDurationFormat.yrs:
                    return new YrsDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                case TaskDurationFormat.years:
                    return new YearsDurationFormatter(workingDays, localizedStrings, timeConfiguration);
                // Any value without a case here, such as an integer cast to the enum, throws
                // ArgumentOutOfRangeException naming durationFormat.
                default:
                   throw new ArgumentOutOfRangeException("durationFormat");
            }
        }
    }
}
