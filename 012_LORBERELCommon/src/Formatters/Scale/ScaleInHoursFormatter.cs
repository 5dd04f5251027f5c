/*
 * Labels hour columns in one of two ways. Most formats render a date/time pattern in the UI
 * culture with lower-case AM/PM designators. The Hour marker instead gives a 1-based hour counter:
 * either elapsed clock hours from the scale start or, with work hours on, the column's position in
 * the HourFormatDictionary built during Initialize.
 */
using System;
using System.Globalization;
using LORBEREL.Common.Resources.Dom;

namespace LORBEREL.Common.Formatters.Scale
{
    /// <summary>
    /// Formatter for segment of DateTime used by the graphical scale
    /// </summary>
    internal sealed class ScaleInHoursFormatter : BaseScaleFormatter
    {
        public override string GetStringFormat(IRange<DateTime> segment)
        {
            if (ScaleFormatterSettings.DateFormat == ScaleFormats.HourFormat.Hour)
                return FormatStringHour(segment, ScaleFormatterSettingsHour.UseWorkHour);
            
            return FormatString(segment.Start, ScaleFormatterSettings.DateFormat, ScaleFormatterSettings.UiCultureName);
        }

        private string FormatStringHour(IRange<DateTime> segment, bool useWorkHour)
        {
            if (!useWorkHour)
                return FormatAsHours(segment);

            return FormatAsWorkHours(segment);
        }

        /// <summary>
        /// Looks up the column's slot by its exact start time, so segment starts must match the
        /// keys built from the work-hour intervals, or the indexer throws KeyNotFoundException.
        /// Slot 0 becomes "Hour 1" and slot 4 becomes "5".
        /// </summary>
        private string FormatAsWorkHours(IRange<DateTime> segment)
        {
            var startCalendarUnit = HourFormatDictionary[segment.Start];
                
            int unit = startCalendarUnit + 1;            
            var cultureNames = TimeFormatterHelper.SetLowerAmPmDesignator(new CultureInfo(ScaleFormatterSettings.UiCultureName));

            if (ScaleFormatterSettings.IsLanguageNotSupportedByBrabetro)
                return unit.ToString(cultureNames);

            if (startCalendarUnit.Equals(0))
                return string.Format("{0} {1}", LocalizeUnitName("Hour"), 1);

            return unit.ToString(cultureNames);
        }

        public string FormatAsHours(IRange<DateTime> segment)
        {
            var timeSpan = segment.Start.Subtract(DateTimeScale.Range.Start);
            var unit = timeSpan.TotalHours;
            unit++;
            // The counter uses the invariant culture rather than the UI culture, so a segment 2.5
            // hours after the start reads "3.5".
            var cultureNames = TimeFormatterHelper.SetLowerAmPmDesignator(new CultureInfo(""));
            if (ScaleFormatterSettings.IsLanguageNotSupportedByBrabetro)
                return unit.ToString(cultureNames);

            if (timeSpan.TotalHours.Equals(0))
                return string.Format("{0} {1}", LocalizeUnitName("Hour"), (1));

            
            return unit.ToString(cultureNames);
        }

        private string FormatString(DateTime date, string format, string uiCultureName)
        {
            // SetLowerAmPmDesignator changes the culture it is given, so each call creates a new
            // instance.
            var cultureNames = TimeFormatterHelper.SetLowerAmPmDesignator(new CultureInfo(uiCultureName));
            return date.ToString(format, cultureNames);
        }
    }
}
