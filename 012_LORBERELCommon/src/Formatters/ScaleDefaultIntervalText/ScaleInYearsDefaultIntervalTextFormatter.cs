/*
 * Returns the calendar year of the range end, formatted with the current culture, as the only
 * sample label; the format argument is not read.
 */
using System.Globalization;
using System.Collections.Generic;

namespace LORBEREL.Common.Formatters.ScaleDefaultIntervalText
{
    internal class ScaleInYearsDefaultIntervalTextFormatter : BaseScaleDefaultIntervalTextFormatter
    {
        public override IReadOnlyList<string> GetDefaultTextByUnitFormat(string format)
        {
            return new List<string>() { ScaleFormatterSettings.DateRange.End.Year.ToString(CultureInfo.CurrentCulture) };
        }
    }
}
