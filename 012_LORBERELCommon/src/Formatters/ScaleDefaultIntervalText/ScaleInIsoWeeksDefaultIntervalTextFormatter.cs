/*
 * Always returns the fixed sample "10" as the ISO week label, whatever format is asked for.
 */
using System.Collections.Generic;

namespace LORBEREL.Common.Formatters.ScaleDefaultIntervalText
{
    internal class ScaleInIsoWeeksDefaultIntervalTextFormatter: BaseScaleDefaultIntervalTextFormatter
    {
        public override IReadOnlyList<string> GetDefaultTextByUnitFormat(string format)
        {
            return new List<string>() { "10" };
        }
    }
}
