/*
 * Base for the task-duration formatters. A subclass supplies GetDurationValue, which turns a date
 * span into a count of its unit, and GetMeasurementUnit, which picks the localization key for a
 * given count. GetFormattedString(start, end) computes the value and hands it to
 * GetFormattedString(double), which looks up the unit word, adjusts its case and joins the number
 * and the word.
 */
using System;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Utility;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public abstract class BaseDurationFormatter
    {
        protected readonly WorkingDays WorkingDays;
        protected readonly LocalizedStrings LocalizedStrings;
        protected readonly TimeConfiguration TimeConfiguration;

        protected BaseDurationFormatter(WorkingDays workingDays, LocalizedStrings localizedStrings, TimeConfiguration timeConfiguration)
        {
            WorkingDays = workingDays;
            LocalizedStrings = localizedStrings;
            TimeConfiguration = timeConfiguration;
        }

        /// <summary>
        /// Takes the count so that subclasses can return a singular key or a plural key.
        /// </summary>
        protected abstract string GetMeasurementUnit(double numberOfUnits);

        public virtual string GetFormattedString(DateTime startDate, DateTime endDate)
        {
            var durationValue = GetDurationValue(startDate, endDate);
            return GetFormattedString(durationValue);
        }

        public string GetFormattedString(double durationValue)
        {
            var measurementUnit = GetMeasurementUnit(durationValue);
            var foundString = LocalizedStrings.Get(measurementUnit);
            // Cultures whose nouns are capitalized get the word in title case; all others get it
            // in lower case, e.g. "Days" becomes "days".
            foundString = LocalizedStrings.Culture.NounsAreCapitalized() ? LocalizedStrings.Culture.TextInfo.ToTitleCase(foundString) : foundString.ToLowerInvariant();
            // The number is written in the strings' culture, so 2.5 appears as "2,5" in a culture
            // that uses a decimal comma, and 3.0 appears as "3".
            return string.Format(LocalizedStrings.Culture, "{0} {1}", durationValue, foundString);
        }

        public abstract double GetDurationValue(DateTime startDate, DateTime endDate);
    }
}
