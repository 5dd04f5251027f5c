/*
 * Reports the lag in years by dividing WorkingDaysManager's month count between the two dates by
 * twelve. YearsLagFormatter holds the calculation, and YLagFormatter and YrsLagFormatter override
 * only the unit label. The single-letter form never varies.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.DependencyLag
{
    public class YLagFormatter : YearsLagFormatter
    {
        public YLagFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration)
        {
        }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return "y";
        }
    }
    public class YearsLagFormatter : BaseLagFormatter
    {
        public YearsLagFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration)
        {
        }


        protected override string GetMeasurementUnit(double numberOfUnits)
        {
           return Math.Abs(numberOfUnits) == 1 ? "year" : "years";
        }

        public override double GetLagValue(DateTime startDate, DateTime endDate)
        {
            // The 12d divisor forces floating-point division. For example, 18 months gives 1.5
            // years, and only exactly 12 or -12 months gives the singular year.
            var numberOfYears = WorkingDaysManager.GetMonthsDurationByStartDateAndEndDate(startDate, endDate) / 12d;
            // The label is chosen from the raw fraction before LagRounder rounds it.
            return LagRounder.RoundLag(GetMeasurementUnit(numberOfYears), numberOfYears);
        }
    }
    public class YrsLagFormatter : YearsLagFormatter
    {
        public YrsLagFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration)
        {
        }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) == 1 ? "yr" : "yrs";
        }
    }
}
