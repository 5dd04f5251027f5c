/*
 * Labels week columns in one of three ways: a running week count from the scale start, a week
 * number within the year, or the start date in the chosen pattern and UI culture.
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
    internal sealed class ScaleInWeeksFormatter : BaseScaleFormatter
    {
        public override string GetStringFormat(IRange<DateTime> segment)
        {
            var timeSpan = segment.Start.Subtract(DateTimeScale.Range.Start);
            if (ScaleFormatterSettings.DateFormat == ScaleFormats.WeekFormat.Week)
                return FormatAsWeeks(timeSpan);
            if (ScaleFormatterSettings.DateFormat == ScaleFormats.WeekFormat.WeekFromYearStart)
                return FormatAsWeeksFromYearStart(segment);

            return FormatString(segment.Start, ScaleFormatterSettings.DateFormat);
        }

        private string FormatString(DateTime start, string format)
        {
            return start.ToString(format, new CultureInfo(ScaleFormatterSettings.UiCultureName));
        }

        private string FormatAsWeeks(TimeSpan timeSpan)
        {
            // Convert.ToInt32 rounds to the nearest whole number, sending halves to the even
            // neighbour. 14 days give 14/7 + 1 = 3, and 10 days give 2.43, which becomes 2.
            var numberOfWeeks = Convert.ToInt32((timeSpan.TotalDays / 7 + 1));

            if (ScaleFormatterSettings.IsLanguageNotSupportedByBrabetro)
                return numberOfWeeks.ToString(CultureInfo.InvariantCulture);

            if (numberOfWeeks == 1)
                return string.Format("{0} 1", LocalizeUnitName("Week"));
            
            return numberOfWeeks.ToString(CultureInfo.InvariantCulture);
        }

        private string FormatAsWeeksFromYearStart(IRange<DateTime> segment)
        {
            // The first day of the week comes from the thread's CultureInfo.CurrentCulture, while
            // FirstWeekOfYear comes from the settings.
            DayOfWeek day = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            var weekFromYearStart = DateTimeUtils.GetWeekNumber(segment.Start, day, ScaleFormatterSettings.FirstWeekOfYear);
            return weekFromYearStart.ToString(CultureInfo.InvariantCulture);
        }
    }
}
