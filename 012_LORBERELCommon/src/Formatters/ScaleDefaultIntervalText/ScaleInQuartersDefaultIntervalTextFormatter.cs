/*
 * Returns one calendar quarter label, such as "Q2", for the month in which the range starts.
 */
using System.Collections.Generic;

namespace LORBEREL.Common.Formatters.ScaleDefaultIntervalText
{
    internal class ScaleInQuartersDefaultIntervalTextFormatter : BaseScaleDefaultIntervalTextFormatter
    {
        public override IReadOnlyList<string> GetDefaultTextByUnitFormat(string format)
        {
            List<string> list = new List<string>();
            var month = ScaleFormatterSettings.DateRange.Start.Month;
            // Divides the month by three and rounds up; e.g. May gives 5/3 = 1, plus 1, so Q2,
            // while June divides evenly to Q2.
            var quarter = month % 3 > 0 ? 1 + month / 3 : month / 3;

            list.Add("Q" + quarter);
            return list;
        }
    }
}
