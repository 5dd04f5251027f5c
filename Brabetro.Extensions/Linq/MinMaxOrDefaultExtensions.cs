using global::System;
using global::System.Collections.Generic;
using global::System.Linq;

namespace Brabetro.Extensions.Linq
{
    public static partial class EnumerableExtensions
    {
        /// <summary>The smallest item, or <paramref name="defaultValue"/> when the sequence is null or empty.</summary>
        public static T MinOrDefault<T>(this IEnumerable<T> source, T defaultValue)
        {
            return source != null && source.Any() ? source.Min() : defaultValue;
        }

        /// <summary>The largest item, or <paramref name="defaultValue"/> when the sequence is null or empty.</summary>
        public static T MaxOrDefault<T>(this IEnumerable<T> source, T defaultValue)
        {
            return source != null && source.Any() ? source.Max() : defaultValue;
        }
    }
}
