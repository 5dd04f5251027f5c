/*
 * Renders each month column's start date with the chosen pattern in the UI culture.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.Scale
{
    /// <summary>
    /// Formatter for segment of DateTime used by the graphical scale
    /// </summary>
    internal sealed class ScaleInMonthsFormatter : BaseScaleFormatter
    {
        public override string GetStringFormat(IRange<DateTime> segment)
        {
            // mFirstLetter is not a .NET pattern, so it is built from the abbreviated month name
            // cut to one character.
            if (ScaleFormatterSettings.DateFormat == ScaleFormats.MonthFormat.FirstLetterMonth)
                return segment.Start.ToString(ScaleFormats.MonthFormat.ShortMonth, ScaleFormatterSettings.UiCulture).Substring(0, 1);

            return segment.Start.ToString(ScaleFormatterSettings.DateFormat, ScaleFormatterSettings.UiCulture);
        }
    }
}
