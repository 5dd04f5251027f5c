/*
 * Returns sample day labels for the requested format. It gives the UI culture's full or
 * first-letter day names, a day count for the range, fixed placeholders for numeric formats, or
 * seven consecutive abbreviated names. Other formats throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
namespace LORBEREL.Common.Formatters.ScaleDefaultIntervalText
{
    public class ScaleInDaysDefaultIntervalTextFormatter : BaseScaleDefaultIntervalTextFormatter
    {
        public override IReadOnlyList<string> GetDefaultTextByUnitFormat(string format)
        {
            List<string> l = new List<string>();
            var dayNames = new CultureInfo(ScaleFormatterSettings.UiCultureName).DateTimeFormat.DayNames;
            switch (format)
            {
                case "dddd":
                    l = dayNames.ToList();
                    break;
                case "d":
                    // The count comes from the calendar operation applied to the range, not from
                    // subtracting the dates here.
                    int itemCount = ScaleFormatterSettings.CalendaristicOperation.GetIntervalCount(ScaleFormatterSettings.DateRange);
                    l.Add(itemCount.ToString());
                    break;
                case "dd":
                    l.Add("30");
                    break;
                case "MM/dd":
                case "dd/MM":
                    l.Add("01/01");
                    break;
                case "ddd":
                    // Seven days starting at the range end cover every weekday once; e.g. an end
                    // on a Monday gives Mon through Sun.
                    for (int i = 0; i <= 6; i++)
                    {
                        l.Add(ScaleFormatterSettings.DateRange.End.AddDays(i).ToString(format, ScaleFormatterSettings.UiCulture));
                    }

                    break;
                case "dFirstLetter":
                    // Returns at once with the first character of each name, in the culture's
                    // order, which starts with Sunday.
                    return dayNames.Select(a => a.Substring(0, 1)).ToList();
                default:
                    throw new ArgumentOutOfRangeException("Undefined Unit Format");
            }

            return l;
        }

    }
}
