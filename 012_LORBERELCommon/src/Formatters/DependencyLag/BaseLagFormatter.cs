/*
 * Turns the gap between two dates into text: a number followed by a localized unit name.
 * Subclasses decide how the gap is measured and which unit key fits a given amount.
 */
using System;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Utility;

namespace LORBEREL.Common.Formatters.DependencyLag
{
    public abstract class BaseLagFormatter
    {
        protected readonly WorkingDays WorkingDays;
        protected readonly LocalizedStrings LocalizedStrings;
        protected readonly TimeConfiguration TimeConfiguration;       
        
        protected BaseLagFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration)
        {
            WorkingDays = workingDays;
            LocalizedStrings = localizedStrings;
            TimeConfiguration = timeConfiguration;          
        }

        protected abstract string GetMeasurementUnit(double numberOfUnits);

        public abstract double GetLagValue(DateTime startDate, DateTime endDate);

        public virtual string GetFormattedString(DateTime startDate, DateTime endDate)
        {
            var numberOfUnits = GetLagValue(startDate, endDate);
            return GetFormattedString(numberOfUnits);
        }

        /// <summary>
        /// The unit key from the subclass is localized, then title-cased for cultures whose nouns
        /// are capitalized and lower-cased otherwise. The number is formatted with the same
        /// culture, so 2.5 appears as "2,5" where a comma is the decimal separator.
        /// </summary>
        public string GetFormattedString(double lagValue)
        {
            var measurementUnit = GetMeasurementUnit(lagValue);
            var localizedMeasurementUnit = LocalizedStrings.Get(measurementUnit);
            
            localizedMeasurementUnit = LocalizedStrings.Culture.NounsAreCapitalized()
                ? LocalizedStrings.Culture.TextInfo.ToTitleCase(localizedMeasurementUnit)
                : localizedMeasurementUnit.ToLowerInvariant();

            return string.Format(LocalizedStrings.Culture, "{0} {1}", lagValue, localizedMeasurementUnit);
        }
    }
}
