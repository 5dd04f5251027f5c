/*
 * Keeps the month-based quarter count of QuartersDurationFormatter but uses the key "q" for every
 * value.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public class QDurationFormatter : QuartersDurationFormatter
    {
        public QDurationFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration) { }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return "q";
        }
    }
}
