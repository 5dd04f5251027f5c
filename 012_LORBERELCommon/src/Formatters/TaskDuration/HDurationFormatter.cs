/*
 * Counts business hours like HoursDurationFormatter but uses the key "h" for every value, which
 * also feeds the inherited rounding step.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public class HDurationFormatter : HoursDurationFormatter
    {
        public HDurationFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration) { }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return "h";
        }
    }
}
