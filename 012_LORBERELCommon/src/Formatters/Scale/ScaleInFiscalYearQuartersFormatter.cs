/*
 * Labels a scale segment "Q1" to "Q4" from the month of its fiscal-year-converted start.
 */
using System;

namespace LORBEREL.Common.Formatters.Scale
{
    public class ScaleInFiscalYearQuartersFormatter : BaseScaleFormatter
    {
        public override string GetStringFormat(IRange<DateTime> segment)
        {
            DateTime dateTime = ScaleFormatterSettings.FiscalYear.ConvertDateTimeToFiscalYearDateTimeForOutputString(segment.Start);
            // Divides the month by three and rounds up: month 5 has 5 % 3 = 2 > 0, giving 1 + 1 =
            // 2; month 6 gives 6 / 3 = 2.
            int quarter = (dateTime.Month % 3 > 0) ? (1 + (dateTime.Month / 3)) : (dateTime.Month / 3);

            return string.Format("Q{0}", quarter);
        }
    }
}
