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
            return default;
        }
    }
}
