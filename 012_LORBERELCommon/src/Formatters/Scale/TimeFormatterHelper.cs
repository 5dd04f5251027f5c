/*
 * Formats dates and times for display from an BrabetroDateFormat, and joins a date with its week
 * number. Time and date results are memoized in two static caches, each capped at 20000 items by
 * default and adjustable through ConfigureTimeCache and ConfigureDateCache; a miss formats the
 * value and stores it. The AM/PM helpers change the CultureInfo passed in and return that same
 * instance.
 */
using System;
using System.Globalization;
using LORBEREL.Common.Caching;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.Scale
{
    public static class TimeFormatterHelper
    {
        public static CultureInfo SetLowerAmPmDesignator(CultureInfo cultureInfo)
        {
            cultureInfo.DateTimeFormat.AMDesignator = cultureInfo.DateTimeFormat.AMDesignator.ToLowerInvariant();
            cultureInfo.DateTimeFormat.PMDesignator = cultureInfo.DateTimeFormat.PMDesignator.ToLowerInvariant();
            return cultureInfo;
        }

        public static CultureInfo SetUpperAmPmDesignator(CultureInfo cultureInfo)
        {
            cultureInfo.DateTimeFormat.AMDesignator = cultureInfo.DateTimeFormat.AMDesignator.ToUpperInvariant();
            cultureInfo.DateTimeFormat.PMDesignator = cultureInfo.DateTimeFormat.PMDesignator.ToUpperInvariant();
            return cultureInfo;
        }

        /// <summary>
        /// A null format yields an empty string. When both parts are visible the result is the
        /// date, a comma, a space and the time; when neither is visible it is empty.
        /// </summary>
        public static string GetFormattedDateTime(DateTime dateTime, BrabetroDateFormat format, CultureInfo cultureInfo)
        {
            if (format == null) return String.Empty;

            if (format.DateIsVisible && format.TimeIsVisible)
                return GetFormattedDate(dateTime, format, cultureInfo) + ", " + GetFormattedTime(dateTime, format, cultureInfo);

            if (format.DateIsVisible)
                return GetFormattedDate(dateTime, format, cultureInfo);
            
            if (format.TimeIsVisible)
                return GetFormattedTime(dateTime, format, cultureInfo);

            return String.Empty;
        }

        private static FormattedTimeCache _formattedTimeCache = new FormattedTimeCache
        {
            EvictionPolicy = new Cache<(long, string, AmPmDesignatorType, HourDigitsType, bool), string>.EvictionPolicyData { MaxItems = 20000 }
        }; 
        /// <summary>
        /// The cache key combines the value with the culture, designator type, hour digits and trim
        /// flag, so the same instant formatted under different options is stored separately.
        /// </summary>
        public static string GetFormattedTime(DateTime dateTime, BrabetroDateFormat format, CultureInfo cultureInfo)
        {
            var getResult = _formattedTimeCache.TryGet(dateTime, cultureInfo, format.AmPmDesignator, format.HourDigits, format.Trim00Minutes);
            var hasCachedValue = getResult.Item1;
            var formattedTime = getResult.Item2;

            if (hasCachedValue)
                return formattedTime;

            formattedTime = FormatTimeCore(dateTime, cultureInfo, format.AmPmDesignator, format.HourDigits, format.Trim00Minutes);
            _formattedTimeCache.AddOrUpdate(dateTime, formattedTime, cultureInfo, format.AmPmDesignator, format.HourDigits, format.Trim00Minutes);
            return formattedTime;
        }

        /// <summary>
        /// The formatting itself is delegated to TimeFormatter, and only the time-scale form of its
        /// result is returned.
        /// </summary>
        private static string FormatTimeCore(DateTime value, CultureInfo cultureInfo, AmPmDesignatorType amPmDesignatorType, HourDigitsType hourDigitsType, bool trim00Digits)
        {
            var timeFormat = new BrabetroTimeFormat(amPmDesignatorType, hourDigitsType, trim00Digits);
            var timeFormatStruct = TimeFormatter.GetTimeFormatStruct(value, timeFormat, cultureInfo);

            return timeFormatStruct.FormattedValueTimeScale;
        }

        private static FormattedDateCache _formattedDateCache = new FormattedDateCache
        {
            EvictionPolicy = new Cache<(long, string, string, char), string>.EvictionPolicyData { MaxItems = 20000 }
        };

        /// <summary>
        /// Follows the same try, format and store sequence as GetFormattedTime, keyed on value,
        /// culture, pattern and separator.
        /// </summary>
        private static string GetFormattedDate(DateTime dateTime, BrabetroDateFormat format, CultureInfo cultureInfo)
        {
            var getResult = _formattedDateCache.TryGet(dateTime, cultureInfo, format.DateFormatString, format.Separator);
            var hasCachedValue = getResult.Item1;
            var formattedDate = getResult.Item2;

            if (hasCachedValue)
                return formattedDate;

            formattedDate = FormatDateCore(cultureInfo, format.DateFormatString, format.Separator, dateTime);
            _formattedDateCache.AddOrUpdate(dateTime, formattedDate, cultureInfo, format.DateFormatString, format.Separator);
            return formattedDate;
        }

        private static string FormatDateCore(CultureInfo cultureInfo, string format, char separator, DateTime value)
        {
            // The culture's DateTimeFormat is cloned so the separator change never reaches the
            // caller's culture. Each "/" in the pattern is then rendered as the given separator
            // character.
            var dateTimeFormat = cultureInfo.DateTimeFormat.Clone() as DateTimeFormatInfo;

            dateTimeFormat.DateSeparator = separator.ToString(CultureInfo.InvariantCulture);
            return value.ToString(format, dateTimeFormat);
        }
        
        /// <summary>
        /// The week number uses the culture's first day of the week plus firstWeekOfYear. The date
        /// is dropped when its parts are hidden or it formats to an empty string, and the week
        /// shows only when weekNumbering is visible.
        /// </summary>
        public static string GetFormattedDateAndWeek(DateTime date, BrabetroDateFormat dateFormat, WeekNumbering weekNumbering, CultureInfo cultureInfo, FirstWeekOfYear firstWeekOfYear)
        {
            DayOfWeek day = cultureInfo.DateTimeFormat.FirstDayOfWeek;

            var formattedDate = GetFormattedDateTime(date, dateFormat, cultureInfo);
            var weekNo = DateTimeUtils.GetWeekNumber(date, day, firstWeekOfYear);
            var wN = new WeekNumberingFormatter();
            var formattedWeek = wN.GetFormattedWeekNumbering(weekNo, date, weekNumbering.Format, cultureInfo);

            var showDate = !dateFormat.DateAndTimePartsAreHidden && !string.IsNullOrEmpty(formattedDate);
            var showWeek = weekNumbering.IsVisible;

            return GetJoinedFormatOfDateAndWeek(formattedDate, formattedWeek, " ", showDate, showWeek);
        }

        public static string GetJoinedFormatOfDateAndWeek(string formattedDate, string formattedWeek, string separator, bool showDate, bool showWeek)
        {
            // The two flags form an index into this table: 0 neither, 1 week only, 2 date only, 3
            // both. With date "A", week "B" and separator " ", index 3 gives "A (B)"; null parts
            // become empty strings.
            var outputs = new[] { string.Empty, formattedWeek ?? "", formattedDate ?? "", formattedDate + separator + "(" + formattedWeek + ")" };
            var idx = (showDate ? 2 : 0) + (showWeek ? 1 : 0);
            
            return outputs[idx];
        }

        /// <summary>
        /// Changes the limit of the shared static cache for all callers.
        /// </summary>
        public static void ConfigureDateCache(int maxItems)
        {
            _formattedDateCache.EvictionPolicy.MaxItems = maxItems;
        }

        public static void ConfigureTimeCache(int maxItems)
        {
            _formattedTimeCache.EvictionPolicy.MaxItems = maxItems;
        }
    }   
}
