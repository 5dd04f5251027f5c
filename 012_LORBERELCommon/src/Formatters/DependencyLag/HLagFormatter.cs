/*
 * Keeps the inherited working-hour count but labels it "h" whatever the count, and that letter is
 * also the unit passed to LagRounder.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.DependencyLag {
    public class HLagFormatter : HoursLagFormatter {
        public HLagFormatter ( WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration ) : base( workingDays, localizedStrings, timeConfiguration ) {
        }

        protected override string GetMeasurementUnit ( double numberOfUnits ) {
            return "h";
        }

    }
}
