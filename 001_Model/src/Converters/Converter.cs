using System;

namespace Model.Converters
{
    /// <summary>
    /// Defines the <see cref="Converter" />
    /// </summary>
    public abstract class Converter
    {
        /// <summary>
        /// The Invoke
        /// </summary>
        /// <param name="value">The value<see cref="object"/></param>
        /// <typeparam name="T">.</typeparam>
        /// <returns>The <see cref="T"/></returns>
        public abstract T Invoke<T>(object value);
    }
}
