/*
 * Measures lag in days: GetLagValue takes a count from WorkingDaysManager and hands it to
 * LagRounder, together with the unit chosen for that count before rounding.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.DependencyLag {
    public class DaysLagFormatter : BaseLagFormatter {
        public DaysLagFormatter ( WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration ) : base( workingDays, localizedStrings, timeConfiguration ) {
        }

        protected override string GetMeasurementUnit ( double numberOfUnits ) {
            // The absolute value makes -1 singular too, while a fraction such as 0.5 or 1.5 gets
            // the plural.
            return ( Math.Abs( numberOfUnits ) != 1 ) ? "days" : "day";
        }

        public override double GetLagValue ( DateTime startDate, DateTime endDate ) {
            var numberOfUnits = WorkingDaysManager.GetBusinessDaysBetweenTwoDates( startDate, endDate, (int) WorkingDays, TimeConfiguration );
            return LagRounder.RoundLag( GetMeasurementUnit( numberOfUnits ), numberOfUnits );
        }

    }
}
