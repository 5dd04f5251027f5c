/*
 * Defines, for each scale interval, the format tokens a user may choose and the default one. Some
 * tokens are ordinary .NET custom date format strings that go straight to DateTime.ToString.
 * Others ("d" for days and hours, "w", "wYearStart", "dFirstLetter", "mFirstLetter") are markers
 * that the scale formatters compare against and turn into counters or initials themselves. The
 * four static instances are shared, and GetDefaultDateFormat picks among them by interval.
 */
using System.Collections.Generic;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.Scale
{
    public static class ScaleFormats
    {
        public static readonly DayFormat DayFormats = new DayFormat();
        public static readonly MonthFormat MonthFormats = new MonthFormat();
        public static readonly WeekFormat WeekFormats = new WeekFormat();
        public static readonly HourFormat HourFormats = new HourFormat();

        /// <summary>
        /// Intervals without their own format set, such as quarters, years, ISO weeks and minutes,
        /// fall through to the month default "MMM". The hour default depends on the time
        /// configuration.
        /// </summary>
        public static string GetDefaultDateFormat(ScaleInterval scaleInterval, TimeConfiguration timeConfiguration)
        {
            switch (scaleInterval)
            {
                case ScaleInterval.Days:
                    return DayFormats.DefaultFormat;
                case ScaleInterval.Weeks:
                    return WeekFormats.DefaultFormat;
                case ScaleInterval.Months:
                    return MonthFormats.DefaultFormat;
                case ScaleInterval.Hours:
                    return HourFormats.GetDefaultFormat(timeConfiguration);
            }
            return MonthFormats.DefaultFormat;
        }

        /// <summary>
        /// Pairs a whitelist of tokens with one default. IsFormatAllowed uses List.Contains, so
        /// matching is exact and case-sensitive.
        /// </summary>
        public abstract class AbstractScaleFormat
        {
            private readonly List<string> _allFormats;
            private readonly string _defaultFormat;

            protected AbstractScaleFormat(List<string> allFormats, string defaultFormat)
            {
                _allFormats = allFormats;
                _defaultFormat = defaultFormat;
            }

            public string DefaultFormat
            {
                get { return _defaultFormat; }
            }

            public bool IsFormatAllowed(string format)
            {
                return _allFormats.Contains(format);
            }
        }

        public class DayFormat : AbstractScaleFormat
        {
            /// <summary>
            /// The constants used here are compile-time values, so this static list sees them even
            /// though they are declared below it.
            /// </summary>
            private static readonly List<string> AllDayFormats = new List<string>
                                                                     {
                                                                         Day,
                                                                         DayOfMonth,
                                                                         DayAndMonth,
                                                                         MonthAndDay,
                                                                         ShortDayOfWeek,
                                                                         LongDayOfWeek,
                                                                         FirstLetterDay
                                                                     };
            /// <summary>
            /// As a marker this means a running day count from the scale start, not the .NET short
            /// date pattern that "d" alone would give in ToString.
            /// </summary>
            public const string Day = "d";
            public const string DayOfMonth = "dd";
            public const string DayAndMonth = "dd/MM";
            public const string MonthAndDay = "MM/dd";
            public const string ShortDayOfWeek = "ddd";
            public const string LongDayOfWeek = "dddd";
            /// <summary>
            /// This is not a .NET pattern; the days formatter replaces it with the first character
            /// of the abbreviated weekday name.
            /// </summary>
            public const string FirstLetterDay = "dFirstLetter";

            public DayFormat()
                : base(AllDayFormats, Day)
            {
            }
        }

        public class WeekFormat : AbstractScaleFormat
        {
            private static readonly List<string> AllWeekFormats = new List<string>
                                                                      {
                                                                          Week,
                                                                          DayAndMonth,
                                                                          MonthAndDay,
                                                                          WeekFromYearStart
                                                                      };

            /// <summary>
            /// Marker for a running week count from the scale start.
            /// </summary>
            public const string Week = "w";
            public const string DayAndMonth = "dd/MM";
            public const string MonthAndDay = "MM/dd";
            /// <summary>
            /// Marker for the week number within the calendar year, computed with the
            /// FirstWeekOfYear setting.
            /// </summary>
            public const string WeekFromYearStart = "wYearStart";

            public WeekFormat()
                : base(AllWeekFormats, Week)
            {
            }
        }

        public class MonthFormat : AbstractScaleFormat
        {
            private static readonly List<string> AllMonthFormats = new List<string>
                                                                       {
                                                                           Month,
                                                                           ShortMonth,
                                                                           LongMonth,
                                                                           FirstLetterMonth
                                                                       };
            
            public const string ShortMonth = "MMM";
            public const string Month = "MM";            
            public const string LongMonth = "MMMM";
            /// <summary>
            /// Marker for the first character of the abbreviated month name.
            /// </summary>
            public const string FirstLetterMonth = "mFirstLetter";
            
            /// <summary>
            /// Months default to the abbreviated name "MMM", not to the first list entry "MM".
            /// </summary>
            public MonthFormat()
                : base(AllMonthFormats, ShortMonth)
            {
            }
        }

        public class HourFormat : AbstractScaleFormat
        {
            private static readonly List<string> AllHourFormats = new List<string>
                                                                      {
                                                                          ShortHourMinutes,
                                                                          ShortHour,
                                                                          LongHourMinutes,
                                                                          Hour
                                                                      };

            /// <summary>
            /// Same marker string as DayFormat.Day; the hours formatter treats it as an hour
            /// counter rather than a date pattern.
            /// </summary>
            public const string Hour = "d";
            public const string ShortHourMinutes = "h:mm tt";
            public const string ShortHour = "h tt";
            public const string LongHourMinutes = "H:mm";
            
            /// <summary>
            /// Whole-hour day starts keep the default "h tt". A start such as 8:30 has non-zero
            /// minutes, so the default switches to "h:mm tt" and the labels keep their minutes.
            /// </summary>
            public string GetDefaultFormat(TimeConfiguration timeConfiguration)
            {
                if (timeConfiguration.WorkDayStart.Minutes == 0)
                    return DefaultFormat;

                return ShortHourMinutes;
            }
            
            public HourFormat()
                : base(AllHourFormats, ShortHour)
            {
            }
        }
    }
}
