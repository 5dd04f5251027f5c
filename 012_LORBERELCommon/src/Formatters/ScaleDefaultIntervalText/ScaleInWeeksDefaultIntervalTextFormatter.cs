/*
 * Returns one sample week label. It gives a fixed date placeholder, the number of weeks the range
 * spans, or a fixed week number of "10". Other formats throw.
 */
using System;
using System.Collections.Generic;

namespace LORBEREL.Common.Formatters.ScaleDefaultIntervalText
{
    internal class ScaleInWeeksDefaultIntervalTextFormatter: BaseScaleDefaultIntervalTextFormatter
    {
        public override IReadOnlyList<string> GetDefaultTextByUnitFormat(string format)
        {
            List<string> result = new List<string>();

            var timeSpan = ScaleFormatterSettings.DateRange.End.Subtract(ScaleFormatterSettings.DateRange.Start);

            switch (format)
            {
                case "dd/MM":
                    result.Add("01/02");
                    break;
                case "MM/dd":
                    result.Add("01/02");
                    break;
                case "w":
                    // Days divided by seven plus one, rounded to the nearest integer by
                    // Convert.ToInt32 (ties go to even); e.g. 10 days gives about 2.43, so 2.
                    var noOfWeeks = Convert.ToInt32(timeSpan.TotalDays / 7.0 + 1.0);
                    result.Add(noOfWeeks.ToString());
                    break;
                case "wYearStart":
                    result.Add("10");
                    break;
                default:
                    throw new Exception("undefined Unit format");
            }
            return result;
        }
    }
}
