/*
 * Turns a date into a short end-cap label: with a fiscal year in use the date becomes fiscal year
 * text, otherwise the pattern depends on the scale interval.
 */
using LORBEREL.Common.Dom;
using System;
using System.Globalization;

namespace LORBEREL.Common.Formatters
{
    public class EndCapsFormatter
    {
        public string GetFormattedEndCaps(DateTime date, ScaleInterval scaleInterval, CultureInfo cultureInfo, FiscalYear fiscalYear)
        {
            if (fiscalYear.InUse)
            {
                date = fiscalYear.ConvertDateTimeToFiscalYearDateTimeForOutputString(date);
                string format = "yyyy";
                return fiscalYear.GetFiscalYearDateFormat(date.ToString(format, cultureInfo));
            }
            
            // Only Hours and Minutes show month and day, such as "Mar 5" in en-US; every other
            // interval shows the year alone.
            var format2 = scaleInterval == ScaleInterval.Hours || scaleInterval == ScaleInterval.Minutes
                ? "MMM d"
                : "yyyy";
            
            return date.ToString(format2, cultureInfo);
        }
    }
}
