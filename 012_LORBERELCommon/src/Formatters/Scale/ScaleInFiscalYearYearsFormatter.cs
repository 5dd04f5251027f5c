/*
 * Labels a scale segment with the year of its fiscal-year-converted start. The year is written in
 * the current culture and then wrapped by the fiscal year's own label format.
 */
using LORBEREL.Common.Dom;
using System;
using System.Globalization;

namespace LORBEREL.Common.Formatters.Scale
{
    public class ScaleInFiscalYearYearsFormatter : BaseScaleFormatter
    {
        public override string GetStringFormat(IRange<DateTime> segment)
        {
            FiscalYear fy = ScaleFormatterSettings.FiscalYear;
            return fy.GetFiscalYearDateFormat(fy.ConvertDateTimeToFiscalYearDateTimeForOutputString(segment.Start).Year.ToString(CultureInfo.CurrentCulture));
        }
    }
}
