/*
 * Builds a week-number label from a week number, a date and one of 33 WeekNumberingFormat values.
 * The visibility overload returns an empty string for hidden numbering and otherwise passes the
 * stored format to the second overload. Each label joins a prefix ("ww", "wk", the localized
 * "Week" text, or a year followed by "w") with the week number, padded or not. It may add a year
 * after a backquote or comma, and a day suffix that is either a number from 1 to 7 or the
 * culture's abbreviated day name.
 */
using System;
using System.Globalization;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters
{
    public class WeekNumberingFormatter
    {
        public string GetFormattedWeekNumbering(int weekNo, DateTime dateTime, WeekNumbering weekNumbering, CultureInfo cultureInfo)
        {
            if (!weekNumbering.IsVisible)
                return string.Empty;

            return GetFormattedWeekNumbering(weekNo, dateTime, weekNumbering.Format, cultureInfo);
        }

        public string GetFormattedWeekNumbering(int weekNo, DateTime dateTime, WeekNumberingFormat format, CultureInfo cultureInfo)
        {
            // The localized text is looked up by culture name on every call, even for formats that
            // never print it.
            var ls = new LocalizedStrings(cultureInfo.Name);
            string weekLocalString = ls.Get("Week");

            string ddd = dateTime.ToString("ddd", cultureInfo);
            // DayOfWeek numbers Sunday as 0, so Sunday is moved to 7 to give Monday 1 through
            // Sunday 7; a Wednesday gives 3.
            int dayOfWeek = dateTime.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)dateTime.DayOfWeek;

            // The printed year comes from DateTimeUtils.GetYearFromWeekNoAndDate rather than
            // dateTime.Year; firstDayOfWeek is January 1 of that year, and only its yy or yyyy
            // part is ever printed.
            var year = DateTimeUtils.GetYearFromWeekNoAndDate(dateTime, weekNo);
            var firstDayOfWeek = new DateTime(year, 1, 1);
            // string.Format here uses the current thread culture for numbers and years, while only
            // the ddd day name uses cultureInfo.
            switch (format)
            {
                case WeekNumberingFormat.WNFormat1:
                    // "{0:0}" leaves the number unpadded, so week 5 gives "ww5", while "{0:00}"
                    // below pads it to "ww05".
                    return string.Format("ww{0:0}", weekNo);
                case WeekNumberingFormat.WNFormat2:
                    return string.Format("ww{0:00}", weekNo);
                case WeekNumberingFormat.WNFormat3:
                    return string.Format("wk{0:00}", weekNo);
                case WeekNumberingFormat.WNFormat4:
                    return string.Format("wk{0:00}`{1:yy}", weekNo, firstDayOfWeek);
                case WeekNumberingFormat.WNFormat5:
                    return string.Format("{0} {1:00}", weekLocalString, weekNo);
                case WeekNumberingFormat.WNFormat6:
                    return string.Format("{0} {1:00}`{2:yy}", weekLocalString, weekNo, firstDayOfWeek);
                case WeekNumberingFormat.WNFormat7:
                    // Here a comma with no space separates the week from the four-digit year.
                    return string.Format("{0} {1:00},{2:yyyy}", weekLocalString, weekNo, firstDayOfWeek);
                case WeekNumberingFormat.WNFormat8:
                    return string.Format("{0:yyyy}w{1:00}", firstDayOfWeek, weekNo);
                case WeekNumberingFormat.WNFormat9:
                    return string.Format("{0:yy}w{1:00}", firstDayOfWeek, weekNo);
                case WeekNumberingFormat.WNFormat10:
                    // Formats 10 to 18 repeat formats 1 to 9 and add "." and the numeric day, so
                    // week 5 on a Sunday gives "ww5.7".
                    return string.Format("ww{0:0}.{1}", weekNo, dayOfWeek);
                case WeekNumberingFormat.WNFormat11:
                    return string.Format("ww{0:00}.{1}", weekNo, dayOfWeek);
                case WeekNumberingFormat.WNFormat12:
                    return string.Format("wk{0:00}.{1}", weekNo, dayOfWeek);
                case WeekNumberingFormat.WNFormat13:
                    return string.Format("wk{0:00}`{1:yy}.{2}", weekNo, firstDayOfWeek, dayOfWeek);
                case WeekNumberingFormat.WNFormat14:
                    return string.Format("{0} {1:00}.{2}", weekLocalString, weekNo, dayOfWeek);
                case WeekNumberingFormat.WNFormat15:
                    return string.Format("{0} {1:00}`{2:yy}.{3}", weekLocalString, weekNo, firstDayOfWeek, dayOfWeek);
                case WeekNumberingFormat.WNFormat16:
                    return string.Format("{0} {1:00},{2:yyyy}.{3}", weekLocalString, weekNo, firstDayOfWeek, dayOfWeek);
                case WeekNumberingFormat.WNFormat17:
                    return string.Format("{0:yyyy}w{1:00}.{2}", firstDayOfWeek, weekNo, dayOfWeek);
                case WeekNumberingFormat.WNFormat18:
                    return string.Format("{0:yy}w{1:00}.{2}", firstDayOfWeek, weekNo, dayOfWeek);
                case WeekNumberingFormat.WNFormat19:
                    // Formats 19 to 27 repeat 1 to 9 with the abbreviated day name instead, such
                    // as "ww5.Mon" in en-US.
                    return string.Format("ww{0:0}.{1}", weekNo, ddd);
                case WeekNumberingFormat.WNFormat20:
                    return string.Format("ww{0:00}.{1}", weekNo, ddd);
                case WeekNumberingFormat.WNFormat21:
                    return string.Format("wk{0:00}.{1}", weekNo, ddd);
                case WeekNumberingFormat.WNFormat22:
                    return string.Format("wk{0:00}`{1:yy}.{2}", weekNo, firstDayOfWeek, ddd);
                case WeekNumberingFormat.WNFormat23:
                    return string.Format("{0} {1:00}.{2}", weekLocalString, weekNo, ddd);
                case WeekNumberingFormat.WNFormat24:
                    return string.Format("{0} {1:00}`{2:yy}.{3}", weekLocalString, weekNo, firstDayOfWeek, ddd);
                case WeekNumberingFormat.WNFormat25:
                    return string.Format("{0} {1:00},{2:yyyy}.{3}", weekLocalString, weekNo, firstDayOfWeek, ddd);
                case WeekNumberingFormat.WNFormat26:
                    return string.Format("{0:yyyy}w{1:00}.{2}", firstDayOfWeek, weekNo, ddd);
                case WeekNumberingFormat.WNFormat27:
                    return string.Format("{0:yy}w{1:00}.{2}", firstDayOfWeek, weekNo, ddd);
                case WeekNumberingFormat.WNFormat28:
                    // Formats 28 to 33 add the backquote year to the "ww" forms, then the numeric
                    // day (30, 31) or the day name (32, 33).
                    return string.Format("ww{0:0}`{1:yy}", weekNo, firstDayOfWeek);
                case WeekNumberingFormat.WNFormat29:
                    return string.Format("ww{0:00}`{1:yy}", weekNo, firstDayOfWeek);
                case WeekNumberingFormat.WNFormat30:
                    return string.Format("ww{0:0}`{1:yy}.{2}", weekNo, firstDayOfWeek, dayOfWeek);
                case WeekNumberingFormat.WNFormat31:
                    return string.Format("ww{0:00}`{1:yy}.{2}", weekNo, firstDayOfWeek, dayOfWeek);
                case WeekNumberingFormat.WNFormat32:
                    return string.Format("ww{0:0}`{1:yy}.{2}", weekNo, firstDayOfWeek, ddd);
                case WeekNumberingFormat.WNFormat33:
                    return string.Format("ww{0:00}`{1:yy}.{2}", weekNo, firstDayOfWeek, ddd);
                default:
                    // Any value outside the 33 listed formats throws instead of returning a label.
                    throw new ArgumentOutOfRangeException("format", format, null);
            }
        }
    }
}
