/*
 * Labels each column with the ISO 8601 week number of its start date.
 */
using System;
using System.Globalization;
using LORBEREL.Common.Resources.Dom;

namespace LORBEREL.Common.Formatters.Scale
{
    /// <summary>
    /// Formatter for segment of DateTime used by the graphical scale
    /// </summary>
    internal sealed class ScaleInIsoWeeksFormatter : BaseScaleFormatter
    {
        public override string GetStringFormat(IRange<DateTime> segment)
        {
            var weekNo = DateTimeUtils.GetIso8601WeekOfYear(segment.Start);

            if (ScaleFormatterSettings.IsLanguageNotSupportedByBrabetro)
                return weekNo.ToString(CultureInfo.InvariantCulture);

            // Only a zero-length segment, whose start equals its end, gets the localized "Week"
            // caption in front of the number.
            if (segment.Start == segment.End)
                return string.Format("{0} {1}", LocalizeUnitName("Week"), weekNo.ToString(CultureInfo.InvariantCulture));

            return weekNo.ToString(CultureInfo.InvariantCulture);
        }
    }
}
