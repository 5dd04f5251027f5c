/*
 * Parses a cell value's text into a DateTime, trying a general current-culture parse first and
 * then the fixed formats below, with both results adjusted to UTC. If neither parse succeeds,
 * Invoke returns default(T).
 */
using System;
using System.Globalization;

namespace Model.Converters
{
    public class StringToDateTimeUtcConverter : Converter
    {
        private static readonly string[] _knownDateFormats = { "MMM dd,yyyy", "MM/dd/yyyy", "dd-MM-yyyy", "ddd dd MMM" };

        private DateTime? StringToDateTimeUtc(object cellValue)
        {
            if (cellValue == null)
                return null;

            string sDate = cellValue.ToString();
            // Strips U+200E left-to-right marks, which would otherwise stop both parses from
            // matching.
            sDate = sDate.Replace("\u200e", "");

            if (DateTime.TryParse(sDate, null,
                                DateTimeStyles.AdjustToUniversal, out DateTime result))
                return result;

            // Reached only when the general parse fails. Leading, trailing and inner whitespace
            // are allowed around each listed format.
            if (DateTime.TryParseExact(sDate, _knownDateFormats, null,
                             DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.AdjustToUniversal, out result))
                return result;
            return null;
        }

        public override T Invoke<T>(object value)
        {
            DateTime? result = StringToDateTimeUtc(value);
            return result == null ? default : (T)Convert.ChangeType(result, Type.GetTypeCode(typeof(T)));
        }
    }
}
