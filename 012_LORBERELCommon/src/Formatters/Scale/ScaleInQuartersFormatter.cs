/*
 * Labels each column with a localized "Q" caption followed by the calendar quarter of its start
 * month.
 */
using System;
using LORBEREL.Common.Resources.Dom;

namespace LORBEREL.Common.Formatters.Scale
{
    /// <summary>
    /// Formatter for segment of DateTime used by the graphical scale
    /// </summary>
    internal sealed class ScaleInQuartersFormatter : BaseScaleFormatter
    {
        public override string GetStringFormat(IRange<DateTime> segment)
        {
            // Month 4 leaves remainder 1, giving 1 + 4/3 = 2; month 6 divides evenly, giving 6/3 =
            // 2.
            var quarterNo = segment.Start.Month % 3 > 0
                                ? 1 + segment.Start.Month/3
                                : segment.Start.Month/3;
            return string.Format("{0}{1}", LocalizeUnitName("Q"), quarterNo);
        }
    }
}
