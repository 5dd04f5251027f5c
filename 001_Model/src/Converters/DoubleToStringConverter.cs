/*
 * Formats a boxed double as text with a new NumberFormatInfo, whose invariant settings use '.' as
 * the decimal separator, so 1234.5 becomes "1234.5" under any current culture.
 */
using System;
using System.Globalization;

namespace Model.Converters
{
    public class DoubleToStringConverter : Converter
    {
        private string DoubleToString(object cellValue)
        {
            return ((double)cellValue).ToString(new NumberFormatInfo());

        }

        public override T Invoke<T>(object value)
        {
            var result = DoubleToString(value);
            return result == null ? default : (T)Convert.ChangeType(result, Type.GetTypeCode(typeof(T)));
        }
    }
}
