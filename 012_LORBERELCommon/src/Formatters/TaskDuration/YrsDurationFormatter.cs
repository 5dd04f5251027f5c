/*
 * Year formatter with the short keys "yr" for exactly 1 or -1 and "yrs" otherwise; the count comes
 * from YearsDurationFormatter.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public class YrsDurationFormatter : YearsDurationFormatter
    {
        public YrsDurationFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration) { }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) != 1 ? "yrs" : "yr";
        }
    }
}
