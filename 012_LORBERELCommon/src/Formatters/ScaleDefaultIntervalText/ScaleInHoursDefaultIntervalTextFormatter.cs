/*
 * Gives sample labels for an hour scale. The "d" format yields the number of hours the date range
 * spans. The time formats yield one time of day rendered in the UI culture with lower-case AM/PM
 * designators. Any other format throws.
 */
using LORBEREL.Common.Formatters.Scale;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace LORBEREL.Common.Formatters.ScaleDefaultIntervalText
{
    internal class ScaleInHoursDefaultIntervalTextFormatter : BaseScaleDefaultIntervalTextFormatter
    {
        public override IReadOnlyList<string> GetDefaultTextByUnitFormat(string format)
        {
            var result = new List<string>();
            
            switch (format)
            {
                case "d":
                    result.Add(FormatAsHours());
                    break;
                case "h tt":
                case "H:mm":
                case "h:mm tt":
                    result.Add(FormatString(ScaleFormatterSettings.DateRange.End, format, ScaleFormatterSettings.UiCultureName));
                    break;
                default:
                    throw new Exception("undefined Unit format");
            }
            return result;
        }

        private string FormatString(DateTime date, string format, string uiCultureName)
        {
            var culture = TimeFormatterHelper.SetLowerAmPmDesignator(new CultureInfo(uiCultureName));
            // The time is pinned to 11:59:59 on the range end date, so "H:mm" always gives "11:59"
            // whatever time the range really ends at.
            var time = new DateTime(date.Year, date.Month, date.Day, 11, 59, 59);
            return time.ToString(format, culture); 
        }

        /// <summary>
        /// Gets presentation time as a rounded hours string
        /// </summary>
        /// <returns>Rounded hours in string format</returns>
        public string FormatAsHours()
        {
            var timeSpan = ScaleFormatterSettings.DateRange.End.Subtract(ScaleFormatterSettings.DateRange.Start);
            // Partial hours are rounded up and then one more is added; e.g. a range of 2 hours 10
            // minutes gives 3, then 4.
            var pHoursdec = Math.Ceiling(timeSpan.TotalHours);
            pHoursdec = pHoursdec + 1;
            var culture = TimeFormatterHelper.SetLowerAmPmDesignator(new CultureInfo(""));

            return pHoursdec.ToString(culture);
        }

    }
}
