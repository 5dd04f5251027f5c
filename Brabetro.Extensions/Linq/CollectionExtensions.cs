using System.Collections.Generic;
using System.Linq;

namespace Brabetro.Extensions.Linq
{
    public static partial class CollectionExtensions
    {
        /// <summary>
        /// True for a null sequence or one without elements (a string counts as a sequence of
        /// characters).
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }
    }
}
