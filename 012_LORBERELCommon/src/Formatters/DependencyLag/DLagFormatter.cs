/*
 * Keeps the inherited day count but labels it "d" whatever the count, and that letter is also the
 * unit passed to LagRounder.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.DependencyLag {
    public class DLagFormatter : DaysLagFormatter {
        public DLagFormatter ( WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration ) : base( workingDays, localizedStrings, timeConfiguration ) {
        }

        protected override string GetMeasurementUnit ( double numberOfUnits ) {
            return "d";
        }

    }
}
