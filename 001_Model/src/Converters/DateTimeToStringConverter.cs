using System;

namespace Model.Converters
{
    /// <summary>
    /// Defines the <see cref="DateTimeToStringConverter" />
    /// </summary>
    public class DateTimeToStringConverter : Converter
    {
        /// <summary>
        /// The DateTimeToString
        /// </summary>
        /// <param name="cellValue">The cellValue<see cref="object"/></param>
        /// <returns>The <see cref="string"/></returns>
        private string DateTimeToString(object cellValue)
        {
            return ((DateTime)cellValue).ToShortDateString();
        }

        /// <summary>
        /// The Invoke
        /// </summary>
        /// <param name="value">The value<see cref="object"/></param>
        /// <typeparam name="T">.</typeparam>
        /// <returns>The <see cref="T"/></returns>
        public override T Invoke<T>(object value)
        {
            var result = DateTimeToString(value);
            return result == null ? default : (T)Convert.ChangeType(result, Type.GetTypeCode(typeof(T)));
        }
    }
}
