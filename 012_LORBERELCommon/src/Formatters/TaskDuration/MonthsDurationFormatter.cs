/*
 * Measures a span in months with GetMonthsDurationByStartDateAndEndDate, which receives only the
 * two dates, so the configured working days and hours play no part. The span is labelled "month"
 * for exactly 1 or -1 and "months" otherwise.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public class MonthsDurationFormatter : BaseDurationFormatter
    {
        public MonthsDurationFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration) { }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) != 1 ? "months" : "month";
        }

        public override double GetDurationValue(DateTime startDate, DateTime endDate)
        {
            double monthsDurationByStartDateAndEndDate = WorkingDaysManager.GetMonthsDurationByStartDateAndEndDate(startDate, endDate);
            // Rounded to one decimal through the plural key, e.g. 2.46 months becomes 2.5.
            return DurationRounder.RoundDuration(GetMeasurementUnit(monthsDurationByStartDateAndEndDate), monthsDurationByStartDateAndEndDate);
        }
    }
}
