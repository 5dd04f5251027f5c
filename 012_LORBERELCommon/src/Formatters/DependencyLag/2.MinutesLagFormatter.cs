/*
 * Computes the lag between two dates as a count of business minutes, using WorkingDaysManager with
 * the given working days and time configuration. The count goes to LagRounder together with a unit
 * label. All three classes share that one calculation in MinutesLagFormatter, and the two
 * subclasses change only the label.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.DependencyLag
{
    public class MLagFormatter : MinutesLagFormatter
    {
        public MLagFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration)
        {
        }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            // The single-letter label never varies, so 1 and 90 both get m.
            return "m";
        }
    }
    public class MinsLagFormatter : MinutesLagFormatter
    {
        public MinsLagFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration)
        {
        }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) == 1 ? "min" : "mins";
        }
    }
    public class MinutesLagFormatter : BaseLagFormatter
    {
        public MinutesLagFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration)
        {
        }


        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) == 1 ? "minute" : "minutes";
        }

        public override double GetLagValue(DateTime startDate, DateTime endDate)
        {
            double numberOfUnits = WorkingDaysManager.GetBusinessMinutesBetweenTwoDates(startDate, endDate, (int)WorkingDays, TimeConfiguration);
            // The label is picked from the unrounded count. Exactly 1 or -1 gives minute, while
            // 0.999 gives minutes whatever the rounder returns.
            return LagRounder.RoundLag(GetMeasurementUnit(numberOfUnits), numberOfUnits);
        }
    }
}
