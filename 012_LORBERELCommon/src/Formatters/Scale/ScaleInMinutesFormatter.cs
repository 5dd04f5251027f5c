/*
 * Labels minute columns with the minutes elapsed since the scale start, counting from 0 rather
 * than 1.
 */
using System;
using System.Globalization;
using LORBEREL.Common.Resources.Dom;

namespace LORBEREL.Common.Formatters.Scale
{
    /// <summary>
    /// Formatter for segment of DateTime used by the graphical scale
    /// </summary>
    internal sealed class ScaleInMinutesFormatter : BaseScaleFormatter
    {
        public override string GetStringFormat(IRange<DateTime> segment)
        {
            var timeSpan = segment.Start.Subtract(DateTimeScale.Range.Start);
            var unit = timeSpan.TotalMinutes;             
            
            if (ScaleFormatterSettings.IsLanguageNotSupportedByBrabetro)
                return unit.ToString(CultureInfo.InvariantCulture);

            // The first column reads as the localized "Minute" caption followed by 0; a column 90
            // minutes in reads "90".
            if (timeSpan.TotalMinutes.Equals(0))
                return string.Format("{0} 0", LocalizeUnitName("Minute"));
           
            return unit.ToString(CultureInfo.InvariantCulture);
        }
    }
}
