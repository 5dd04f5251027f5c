/*
 * Builds the label for a segment of a fiscal-year time scale. Both segment ends are converted to
 * fiscal-year dates, and the ISO 8601 week number is taken from the converted start. The label is
 * either the bare number or the localized unit name followed by that number.
 */
using System;
using System.Globalization;

namespace LORBEREL.Common.Formatters.Scale
{
    public class ScaleInFiscalYearIsoWeeksFormatter : BaseScaleFormatter
    {
        public override string GetStringFormat(IRange<DateTime> segment)
        {
            var fiscalYear = ScaleFormatterSettings.FiscalYear;
            DateTime dateFrom = fiscalYear.ConvertDateTimeToFiscalYearDateTimeForOutputString(segment.Start);
            DateTime dateTo = fiscalYear.ConvertDateTimeToFiscalYearDateTimeForOutputString(segment.End);

            var isoWeekNumberOfyear = DateTimeUtils.GetIso8601WeekOfYear(dateFrom);

            if (ScaleFormatterSettings.IsLanguageNotSupportedByBrabetro)
            {
                return isoWeekNumberOfyear.ToString(CultureInfo.InvariantCulture);
            }

            // The unit name is added only when the converted start and end are equal. Any other
            // segment, like the unsupported-language case above, gets just the number, e.g. "7".
            if (dateFrom == dateTo)
            {
                return string.Format("{0} {1}", LocalizeUnitName("Week"), isoWeekNumberOfyear.ToString(CultureInfo.InvariantCulture));
            }

            return isoWeekNumberOfyear.ToString(CultureInfo.InvariantCulture);
        }

    }

}
