/*
 * Measures a span in business minutes through WorkingDaysManager, using the configured working
 * days and time configuration. The unit is "minute" for exactly 1 or -1 and "minutes" otherwise.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public class MinutesDurationFormatter : BaseDurationFormatter
    {
        public MinutesDurationFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration) { }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) != 1 ? "minutes" : "minute";
        }

        public override double GetDurationValue(DateTime startDate, DateTime endDate)
        {
            double businessMinutesBetweenTwoDates = WorkingDaysManager.GetBusinessMinutesBetweenTwoDates(startDate, endDate, (int)WorkingDays, TimeConfiguration);
            // The plural key parses as a format name, so a value such as 90.04 is rounded to 90.0
            // and is later printed as "90 minutes".
            return DurationRounder.RoundDuration(GetMeasurementUnit(businessMinutesBetweenTwoDates), businessMinutesBetweenTwoDates);
        }
    }
}
