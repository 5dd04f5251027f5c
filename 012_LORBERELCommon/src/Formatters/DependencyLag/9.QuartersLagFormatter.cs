/*
 * Reports the lag in quarters by dividing WorkingDaysManager's month count between the two dates
 * by three. QuartersLagFormatter holds the calculation, and QLagFormatter and QrtsLagFormatter
 * override only the unit label.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.DependencyLag
{
    public class QLagFormatter : QuartersLagFormatter
    {
        public QLagFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration)
        {
        }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            // The label is constant, so neither the value nor its sign changes it.
            return "q";
        }
    }
    public class QuartersLagFormatter : BaseLagFormatter
    {
        public QuartersLagFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration)
        {
        }


        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) == 1 ? "quarter" : "quarters";
        }

        public override double GetLagValue(DateTime startDate, DateTime endDate)
        {
            // Dividing by 3d keeps the result fractional even if the month count is integral: 4
            // months gives 1.333 quarters, not 1.
            var numberOfQuarters = WorkingDaysManager.GetMonthsDurationByStartDateAndEndDate(startDate, endDate) / 3d;
            // Singular is chosen on the unrounded quotient, so only exactly 3 or -3 months yields
            // quarter.
            return LagRounder.RoundLag(GetMeasurementUnit(numberOfQuarters), numberOfQuarters);
        }
    }
    public class QrtsLagFormatter : QuartersLagFormatter
    {
        public QrtsLagFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration)
        {
        }


        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) == 1 ? "qrt" : "qrts";
        }
    }
}
