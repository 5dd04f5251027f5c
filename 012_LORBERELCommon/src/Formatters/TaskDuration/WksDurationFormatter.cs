/*
 * Measures a span in working weeks. The business minutes between the dates are divided by the
 * minutes of one working week, which is the number of working days per week times the minutes of
 * one working day. The result is labelled "wk" or "wks".
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public class WksDurationFormatter : BaseDurationFormatter
    {
        public WksDurationFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration) { }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) != 1 ? "wks" : "wk";
        }

        public override double GetDurationValue(DateTime startDate, DateTime endDate)
        {
            double totalMinutesInOneWorkingDay = WorkingDaysManager.GetTotalMinutesInOneWorkingDay(TimeConfiguration);
            // Example: 5 working days of 480 minutes give 2400 minutes per week, so 3600 business
            // minutes become 1.5. If the divisor is 0, the double division yields infinity or NaN.
            double totalMinutesInOneWorkingWeek = WorkingDaysManager.GetWeekWorkingDaysNumber(WorkingDays)*  totalMinutesInOneWorkingDay;
            double wksDurationByStartDateAndEndDate = WorkingDaysManager.GetBusinessMinutesBetweenTwoDates(startDate, endDate, (int)WorkingDays, TimeConfiguration) / totalMinutesInOneWorkingWeek;

            return DurationRounder.RoundDuration(GetMeasurementUnit(wksDurationByStartDateAndEndDate), wksDurationByStartDateAndEndDate);
        }
    }
}
