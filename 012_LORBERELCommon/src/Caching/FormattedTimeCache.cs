/*
 * Memoizes formatted time strings keyed by the time's ticks, the culture's name, an AM/PM
 * designator type, an hour-digits type and the trim00Digits flag, leaving storage and eviction to
 * Cache. TryGet and AddOrUpdate build identical keys through BuildKey. A stored string is found
 * again only when all five parts match.
 */
using System;
using System.Globalization;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Caching
{
    internal class FormattedTimeCache : Cache<(long dateTimeValue, string cultureInfoKey, AmPmDesignatorType amPmDesignatorType, HourDigitsType hourDigitsType, bool trim00Digits), string>
    {
        public (bool entryExists, string value) TryGet(
            DateTime value,
            CultureInfo cultureInfo,
            AmPmDesignatorType amPmDesignatorType,
            HourDigitsType hourDigitsType,
            bool trim00Digits)
        {
            var key = this.BuildKey(value, cultureInfo, amPmDesignatorType, hourDigitsType, trim00Digits);
            // A miss returns string.Empty together with false.
            string res = string.Empty;
            var isCached = this.TryGet(key, ref res);
            return (isCached, res);
        }

        public void AddOrUpdate(
            DateTime value,
            string toCache,
            CultureInfo cultureInfo,
            AmPmDesignatorType amPmDesignatorType,
            HourDigitsType hourDigitsType,
            bool trim00Digits)
        {
            var key = this.BuildKey(value, cultureInfo, amPmDesignatorType, hourDigitsType, trim00Digits);
            this.AddOrUpdate(key, toCache);
        }

        private (long dateTimeValue, string cultureInfoKey, AmPmDesignatorType amPmDesignatorType, HourDigitsType hourDigitsType, bool trim00Digits) BuildKey(
            DateTime value,
            CultureInfo cultureInfo,
            AmPmDesignatorType amPmDesignatorType,
            HourDigitsType hourDigitsType,
            bool trim00Digits)
        {
            // Two DateTime values with equal ticks but different kinds map to one key. A null
            // culture throws when its Name is read.
            return (value.Ticks, cultureInfo.Name, amPmDesignatorType, hourDigitsType, trim00Digits);
        }
    }
}
