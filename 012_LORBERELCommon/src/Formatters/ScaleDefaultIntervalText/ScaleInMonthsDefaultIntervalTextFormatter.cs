/*
 * Returns sample month labels. It gives the UI culture's full or first-letter month names, twelve
 * abbreviated names starting at the range end month, or a fixed "01". Other formats throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace LORBEREL.Common.Formatters.ScaleDefaultIntervalText
{
    internal class ScaleInMonthsDefaultIntervalTextFormatter : BaseScaleDefaultIntervalTextFormatter
    {
        public override IReadOnlyList<string> GetDefaultTextByUnitFormat(string format)
        {
            List<string> list = new List<string>();
            // MonthNames has thirteen slots, with the last left empty in twelve-month calendars;
            // the filter drops that slot so the lists hold only real names.
            var monthNames = new CultureInfo(ScaleFormatterSettings.UiCultureName).DateTimeFormat.MonthNames.Where(a => a != string.Empty).ToList();
            switch (format)
            {
                case "MMMM":
                    return monthNames;
                case "MMM":
                    // Adding 0 to 11 months to the end date visits each month once; e.g. an end in
                    // March gives Mar through Feb.
                    for (int i = 0; i <= 11; i++)
                    {
                        list.Add(ScaleFormatterSettings.DateRange.End.AddMonths(i).ToString(format, ScaleFormatterSettings.UiCulture));
                    }
                    return list;
                case "mFirstLetter":
                    return monthNames.Select(a => a.Substring(0, 1)).ToList();
                case "MM":
                    list.Add("01");
                    return list;
                default:
                    throw new ArgumentOutOfRangeException("Undefined Month Unit Format");
            }
        }
    }
}
