using System;

namespace Model.Converters
{
    /// <summary>
    /// Defines the <see cref="DateTimeToDoubleConverter" />
    /// </summary>
    public class DateTimeToDoubleConverter : Converter
    {
        /// <summary>
        /// The Invoke
        /// </summary>
        /// <param name="value">The value<see cref="object"/></param>
        /// <typeparam name="T">.</typeparam>
        /// <returns>The <see cref="T"/></returns>
        public override T Invoke<T>(object value)
        {
            if (!(value is DateTime dateTime)) return default;
            var serial = dateTime.ToOADate();
            if (serial <= 60) serial--; /* Excel's serial numbers count the non-existent 1900-02-29 */
            return (T)Convert.ChangeType(serial, Type.GetTypeCode(typeof(T)));
        }
    }
}
