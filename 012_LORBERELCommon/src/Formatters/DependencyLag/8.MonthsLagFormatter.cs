/*
 * Reports the lag in months, using WorkingDaysManager's month count between the two dates; the
 * working-day and time settings are not used. MonsLagFormatter reuses that calculation and swaps
 * only the unit label.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.DependencyLag
{
    public class MonsLagFormatter : MonthsLagFormatter
    {
        public MonsLagFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration)
        {
        }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) == 1 ? "mon" : "mons";
        }
    }
    public class MonthsLagFormatter : BaseLagFormatter
    {
        public MonthsLagFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration)
        {
        }


        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) == 1 ? "month" : "months";
        }

        public override double GetLagValue(DateTime startDate, DateTime endDate)
        {
            double numberOfUnits = WorkingDaysManager.GetMonthsDurationByStartDateAndEndDate(startDate, endDate);
            // The label comes from the raw count before rounding, so only an exact 1 or -1 month
            // gets the singular form.
            return LagRounder.RoundLag(GetMeasurementUnit(numberOfUnits), numberOfUnits);
        }
    }
}
