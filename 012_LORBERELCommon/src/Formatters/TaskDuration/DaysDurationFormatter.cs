/*
 * Measures a span in business days through WorkingDaysManager, using the configured working days
 * and time configuration. The unit is "day" only for exactly 1 or -1 and "days" for every other
 * value, including 0 and 1.5.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public class DaysDurationFormatter : BaseDurationFormatter
    {
        public DaysDurationFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration) { }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) != 1 ? "days" : "day";
        }

        public override double GetDurationValue(DateTime startDate, DateTime endDate)
        {
            double businessDaysBetweenTwoDates = WorkingDaysManager.GetBusinessDaysBetweenTwoDates(startDate, endDate, (int)WorkingDays, TimeConfiguration);
            // DurationRounder rounds to one decimal only when the key parses as a
            // TaskDurationFormat name. Every plural key and fixed key used by these formatters is
            // such a name, and the singular keys occur only at exactly ±1, where rounding changes
            // nothing.
            return DurationRounder.RoundDuration(GetMeasurementUnit(businessDaysBetweenTwoDates), businessDaysBetweenTwoDates);
        }
    }
}
