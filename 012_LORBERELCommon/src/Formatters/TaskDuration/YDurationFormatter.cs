/*
 * Keeps the month-based year count of YearsDurationFormatter but uses the key "y" for every value.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public class YDurationFormatter : YearsDurationFormatter
    {
        public YDurationFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration) { }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return "y";
        }
    }
}
