/*
 * Measures a span in business hours through WorkingDaysManager, using the configured working days
 * and time configuration. The unit is "hour" only for exactly 1 or -1 and "hours" for every other
 * value.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public class HoursDurationFormatter : BaseDurationFormatter
    {
        public HoursDurationFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration) { }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) != 1 ? "hours" : "hour";
        }

        public override double GetDurationValue(DateTime startDate, DateTime endDate)
        {
            double businessHoursBetweenTwoDates = WorkingDaysManager.GetBusinessHoursBetweenTwoDates(startDate, endDate, (int)WorkingDays, TimeConfiguration);
            // Rounding goes through the key chosen for the raw value. For example, 2.46 hours gets
            // the key "hours", which is a TaskDurationFormat name, so the value is rounded to 2.5.
            return DurationRounder.RoundDuration(GetMeasurementUnit(businessHoursBetweenTwoDates), businessHoursBetweenTwoDates);
        }
    }
}
