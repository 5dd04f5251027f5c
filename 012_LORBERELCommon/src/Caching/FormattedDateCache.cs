/*
 * Memoizes formatted date strings keyed by the date's ticks, the culture's name, a format string
 * and a separator character, leaving storage and eviction to Cache.
 */
using System;
using System.Globalization;

namespace LORBEREL.Common.Caching
{
    internal class FormattedDateCache : Cache<(long dateTimeValue, string cultureInfoKey, string format, char separator), string>
    {
        public (bool entryExists, string value) TryGet(
            DateTime value,
            CultureInfo cultureInfo,
            string format,
            char separator)
        {
            var key = this.BuildKey(value, cultureInfo, format, separator);
            // A miss returns string.Empty together with false.
            string res = string.Empty;
            var isCached = this.TryGet(key, ref res);
            return (isCached, res);
        }

        public void AddOrUpdate(
            DateTime value,
            string toCache,
            CultureInfo cultureInfo,
            string format,
            char separator)
        {
            var key = this.BuildKey(value, cultureInfo, format, separator);
            this.AddOrUpdate(key, toCache);
        }

        private (long dateTimeValue, string cultureInfoKey, string format, char separator) BuildKey(
            DateTime value,
            CultureInfo cultureInfo,
            string format,
            char separator)
        {
            // Ticks ignore DateTimeKind, so two dates with equal ticks but different kinds share
            // one entry. Cultures are matched by Name, and a null culture throws here.
            return (value.Ticks, cultureInfo.Name, format, separator);
        }
    }
}
