/*
 * Turns an Excel-style day serial held in a boxed double into a DateTime, dropping the fractional
 * time part. Negative serials yield default(T).
 */
using System;

namespace Model.Converters
{
    public class DoubleToDateTimeConverter : Converter
    {
        private DateTime? DoubleToDateTime(object cellValue)
        {
            // The cast truncates toward zero, so 45.7 becomes 45 and -0.5 becomes 0.
            int dateValue = (int)(double)cellValue;
            if (dateValue < 0) return null;
            if (dateValue == 0)
            {
                dateValue = dateValue + 2;
                return DateTime.FromOADate(dateValue);
            }
            if (dateValue == 60) return DateTime.FromOADate(dateValue);
            if (dateValue < 60)
            {
                // Serials 1 to 59 shift up by one, mirroring DateTimeToDoubleConverter: 59 becomes
                // FromOADate(60).
                dateValue++;
                return DateTime.FromOADate(dateValue);
            }
            return DateTime.FromOADate(dateValue);
        }

        public override T Invoke<T>(object value)
        {
            DateTime? result = DoubleToDateTime(value);
            return result == null ? default : (T)Convert.ChangeType(result, Type.GetTypeCode(typeof(T)));
        }
    }
}
