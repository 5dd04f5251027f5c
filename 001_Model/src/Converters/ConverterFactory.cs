/*
 * Chooses a converter from the runtime type of a cell value and the requested target type. The
 * caller then passes the same value to the returned converter's Invoke. Each check tests one
 * source/target pair, and the first match wins.
 */
using System;

namespace Model.Converters
{
    /// <summary>
    /// Defines the <see cref="ConverterFactory" />
    /// </summary>
    public static class ConverterFactory
    {
        /// <summary>
        /// The CreateConverter
        /// </summary>
        /// <param name="cellValue">The cellValue<see cref="object"/></param>
        /// <param name="type">The type<see cref="Type"/></param>
        /// <returns>The <see cref="Converter"/></returns>
        public static Converter CreateConverter(object cellValue, Type type)
        {
            if (cellValue is DateTime cvdt && type == typeof(string)) return new DateTimeToStringConverter();
            if (cellValue is DateTime && type == typeof(double?)) return new DateTimeToDoubleConverter();
            // Both DateTime? and DateTime targets use the same string parser, and the same holds
            // for double cells further down.
            if (cellValue is string && type == typeof(DateTime?)) return new StringToDateTimeUtcConverter();
            if (cellValue is string && type == typeof(DateTime)) return new StringToDateTimeUtcConverter();
            if (cellValue is string && type == typeof(double?)) return new StringToDoubleConverter();
            if (cellValue is double cvd && type == typeof(DateTime?)) return new DoubleToDateTimeConverter();
            if (cellValue is double && type == typeof(DateTime)) return new DoubleToDateTimeConverter();
            if (cellValue is double && type == typeof(string)) return new DoubleToStringConverter();
            // Null means no converter covers this pair, for example an int cell value, a null cell
            // value or an unlisted target type. Callers must check for null before calling Invoke.
            return null;
        }
    }
}
