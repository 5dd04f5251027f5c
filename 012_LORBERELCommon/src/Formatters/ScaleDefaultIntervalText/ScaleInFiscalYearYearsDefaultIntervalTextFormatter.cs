/*
 * Produces a single fiscal-year sample label from the year of the range end, with the prefix
 * decided by the FiscalYear settings; the requested format is never read.
 */
using System.Collections.Generic;
using System.Globalization;

namespace LORBEREL.Common.Formatters.ScaleDefaultIntervalText
{
    internal class ScaleInFiscalYearYearsDefaultIntervalTextFormatter : BaseScaleDefaultIntervalTextFormatter
    {
        public override IReadOnlyList<string> GetDefaultTextByUnitFormat(string format)
        {
            var result = new List<string>();

            var fiscalYear = ScaleFormatterSettings.FiscalYear;
            // The end year is used as it stands, with no fiscal conversion; e.g. a range ending in
            // 2024 gives "FY 2024" when the label is shown, otherwise "2024".
            var fy = ScaleFormatterSettings.DateRange.End.Year.ToString(CultureInfo.CurrentCulture);
            result.Add(fiscalYear.GetFiscalYearDateFormat(fy));

            return result;
        }
    }
}
