/*
 * Keeps the inherited working-hour count and changes only the label to the short "hr"/"hrs" form,
 * which LagRounder then receives as the unit.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.DependencyLag {
    public class HrsLagFormatter : HoursLagFormatter {
        public HrsLagFormatter ( WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration ) : base( workingDays, localizedStrings, timeConfiguration ) {
        }

        protected override string GetMeasurementUnit ( double numberOfUnits ) {
            return ( Math.Abs( numberOfUnits ) != 1 ) ? "hrs" : "hr";
        }

    }
}
