/*
 * Reports the lag in weeks of working time. Business minutes between the dates are divided by the
 * minutes in one working week, which comes from the length of a working day times the number of
 * working days per week. WksLagFormatter holds the calculation and the abbreviated label, and
 * WLagFormatter and WeeksLagFormatter change only the label.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.DependencyLag
{
    public class WLagFormatter : WksLagFormatter
    {
        public WLagFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration)
        {
        }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return "w";
        }
    }
    public class WeeksLagFormatter : WksLagFormatter
    {
        public WeeksLagFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration)
        {
        }


        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) == 1 ? "week" : "weeks";
        }
    }
    public class WksLagFormatter : BaseLagFormatter
    {
        public WksLagFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration) : base(workingDays, localizedStrings, timeConfiguration)
        {
        }

        protected override string GetMeasurementUnit(double numberOfUnits)
        {
            return Math.Abs(numberOfUnits) == 1 ? "wk" : "wks";
        }

        public override double GetLagValue(DateTime startDate, DateTime endDate)
        {
            double dayDuration = WorkingDaysManager.GetTotalMinutesInOneWorkingDay(TimeConfiguration);
            // With 480-minute days and 5 working days, a week is 2400 minutes, so 3600 business
            // minutes give 1.5 weeks.
            var weekDuration = WorkingDaysManager.GetWeekWorkingDaysNumber(WorkingDays) * dayDuration;
            // If the week length is zero, this double division gives infinity or NaN instead of
            // throwing.
            var numberOfWeeks = WorkingDaysManager.GetBusinessMinutesBetweenTwoDates(startDate, endDate, (int)WorkingDays, TimeConfiguration) / weekDuration;
            return LagRounder.RoundLag(GetMeasurementUnit(numberOfWeeks), numberOfWeeks);
        }
    }
}
