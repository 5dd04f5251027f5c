/*
 * Keeps the working-week calculation of WksDurationFormatter but uses the key "w" for every value.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public class WDurationFormatter : WksDurationFormatter
    {
        public WDurationFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration) { }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return "w";
        }
    }
}
