/*
 * Measures a span in years as the month count from WorkingDaysManager divided by twelve, ignoring
 * the working days and hours. The unit is "year" for exactly 1 or -1 and "years" otherwise.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public class YearsDurationFormatter : BaseDurationFormatter
    {
        public YearsDurationFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration) { }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) != 1 ? "years" : "year";
        }

        public override double GetDurationValue(DateTime startDate, DateTime endDate)
        {
            double monthsDurationByStartDateAndEndDate = WorkingDaysManager.GetMonthsDurationByStartDateAndEndDate(startDate, endDate) / 12;
            // For example, 24 months gives 2, which is labelled "years".
            return DurationRounder.RoundDuration(GetMeasurementUnit(monthsDurationByStartDateAndEndDate), monthsDurationByStartDateAndEndDate);
        }
    }
}
