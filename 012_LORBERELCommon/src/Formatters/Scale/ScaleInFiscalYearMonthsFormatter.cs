/*
 * Labels a scale segment by the month of its raw start, with no fiscal-year conversion, in the UI
 * culture. The setting "mFirstLetter" gives the first character of the abbreviated month name; any
 * other setting is used as the date format string.
 */
using System;

namespace LORBEREL.Common.Formatters.Scale
{
    public class ScaleInFiscalYearMonthsFormatter : BaseScaleFormatter
    {
        public override string GetStringFormat(IRange<DateTime> segment)
        {
            if (ScaleFormatterSettings.DateFormat == "mFirstLetter")
            {
                return segment.Start.ToString("MMM", ScaleFormatterSettings.UiCulture).Substring(0, 1);
            }
            else
            {
                return segment.Start.ToString(ScaleFormatterSettings.DateFormat, ScaleFormatterSettings.UiCulture);
            }
        }
    }
}
