/*
 * Measures lag in hours: GetLagValue takes an hour count from WorkingDaysManager and hands it to
 * LagRounder, together with the unit chosen for that count before rounding.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.DependencyLag {
    public class HoursLagFormatter : BaseLagFormatter {
        public HoursLagFormatter ( WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration ) : base( workingDays, localizedStrings, timeConfiguration ) {
        }

        protected override string GetMeasurementUnit ( double numberOfUnits ) {
            // The unit is picked before rounding, so 1 or -1 gives "hour" while 0.5 gives "hours".
            return ( Math.Abs( numberOfUnits ) != 1 ) ? "hours" : "hour";
        }

        public override double GetLagValue ( DateTime startDate, DateTime endDate ) {
            var numberOfUnits = WorkingDaysManager.GetBusinessHoursBetweenTwoDates( startDate, endDate, (int) WorkingDays, TimeConfiguration );
            return LagRounder.RoundLag( GetMeasurementUnit( numberOfUnits ), numberOfUnits );
        }

    }
}
