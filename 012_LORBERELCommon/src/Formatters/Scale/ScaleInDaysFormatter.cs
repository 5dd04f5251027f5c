/*
 * Labels day columns in one of two ways: as a running day number counted from the scale start, or,
 * for any other chosen format, as the segment start date rendered in the UI culture.
 */
using System;
using System.Globalization;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Resources.Dom;

namespace LORBEREL.Common.Formatters.Scale
{
    /// <summary>
    /// Formatter for segment of DateTime used by the graphical scale
    /// </summary>
    internal class ScaleInDaysFormatter : BaseScaleFormatter
    {
        public override string GetStringFormat(IRange<DateTime> segment)
        {
            var timeSpan = segment.Start.Subtract(DateTimeScale.Range.Start);
            if (ScaleFormatterSettings.DateFormat == ScaleFormats.DayFormat.Day)
                return FormatAsDays(timeSpan);

            return FormatString(segment.Start, ScaleFormatterSettings.DateFormat);
        }

        private string FormatString(DateTime date, string format)
        {
            // FirstLetterDay is built from the abbreviated weekday name ("ddd") cut to its first
            // character. Every other token goes to DateTime.ToString as a pattern.
            if (format != ScaleFormats.DayFormat.FirstLetterDay)
                return date.ToString(format, ScaleFormatterSettings.UiCulture);
            else
                return date.ToString(ScaleFormats.DayFormat.ShortDayOfWeek, ScaleFormatterSettings.UiCulture).Substring(0, 1);
            
        }

        /// <summary>
        /// Counts are 1-based: a span of 3 days gives "4". Only the first column, with span 0,
        /// carries the localized "Day" caption, as "Day 1", unless IsLanguageNotSupportedByBrabetro asks
        /// for bare numbers.
        /// </summary>
        protected virtual string FormatAsDays(TimeSpan timeSpan)
        {            
            var numberOfDays = timeSpan.Days + 1;
            
            if (ScaleFormatterSettings.IsLanguageNotSupportedByBrabetro)
                return numberOfDays.ToString(CultureInfo.InvariantCulture);

            if (timeSpan.Days == 0)
                return string.Format("{0} 1", LocalizeUnitName("Day"));
            
            return numberOfDays.ToString(CultureInfo.InvariantCulture);
        }
    }
}
