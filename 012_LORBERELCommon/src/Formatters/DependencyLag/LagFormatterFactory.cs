/*
 * Builds a LocalizedStrings for the given culture name and returns a DaysLagFormatter that uses it
 * with the working days and time configuration.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.DependencyLag
{
    public class LagFormatterFactory
    {
        public static BaseLagFormatter Create(DependencyLagUnit lagUnit, WorkingDays workingDays, string cultureInfoName, TimeConfiguration timeConfiguration)
        {
            var localizedStrings = new LocalizedStrings(cultureInfoName);

            return new DaysLagFormatter(workingDays, localizedStrings, timeConfiguration);
        }
    }
}
