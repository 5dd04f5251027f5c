/*
 * Measures a span in quarters as the month count from WorkingDaysManager divided by three, so the
 * working days are ignored. The unit is "quarter" for exactly 1 or -1 and "quarters" otherwise.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public class QuartersDurationFormatter : BaseDurationFormatter
    {
        public QuartersDurationFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration) { }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) != 1 ? "quarters" : "quarter";
        }

        public override double GetDurationValue(DateTime startDate, DateTime endDate)
        {
            // For example, a span of 6 months gives 2, which is labelled "quarters".
            double quartersDurationByStartDateAndEndDate = WorkingDaysManager.GetMonthsDurationByStartDateAndEndDate(startDate, endDate) / 3;
            return DurationRounder.RoundDuration(GetMeasurementUnit(quartersDurationByStartDateAndEndDate), quartersDurationByStartDateAndEndDate);
        }
    }
}
