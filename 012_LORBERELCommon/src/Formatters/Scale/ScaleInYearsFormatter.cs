/*
 * Labels each column with the year of its start date, formatted with the thread's current culture.
 */
using System;
using System.Globalization;

namespace LORBEREL.Common.Formatters.Scale
{
    /// <summary>
    /// Formatter for segment of DateTime used by the graphical scale
    /// </summary>
    internal sealed class ScaleInYearsFormatter : BaseScaleFormatter
    {
        public override string GetStringFormat(IRange<DateTime> segment)
        {
            return segment.Start.Year.ToString(CultureInfo.CurrentCulture);
        }
    }
}
