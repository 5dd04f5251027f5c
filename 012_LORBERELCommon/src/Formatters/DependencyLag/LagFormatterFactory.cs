/*
 * Builds a LocalizedStrings for the given culture name and returns the lag formatter of the lag unit
 * (days for a unit that is not a time unit) that uses it with the working days and time configuration.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.DependencyLag
{
    public class LagFormatterFactory
    {
        public static BaseLagFormatter Create(DependencyLagUnit lagUnit, WorkingDays workingDays, string cultureInfoName, TimeConfiguration timeConfiguration)
        {
            var localizedStrings = new LocalizedStrings(cultureInfoName);
            switch (lagUnit)
            {
                case DependencyLagUnit.Minutes:
                    return new MinutesLagFormatter(workingDays, localizedStrings, timeConfiguration);
                case DependencyLagUnit.Hours:
                    return new HoursLagFormatter(workingDays, localizedStrings, timeConfiguration);
                case DependencyLagUnit.Weeks:
                    return new WeeksLagFormatter(workingDays, localizedStrings, timeConfiguration);
                case DependencyLagUnit.Months:
                    return new MonthsLagFormatter(workingDays, localizedStrings, timeConfiguration);
            }

            return new DaysLagFormatter(workingDays, localizedStrings, timeConfiguration);
        }
    }
}
