using global::System.Collections.Generic;

namespace Brabetro.Extensions.System
{
    public static partial class DictionaryExtensions
    {
        /// <summary>Adds every pair of <paramref name="items"/>; a key already present takes the new value.</summary>
        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> target, IDictionary<TKey, TValue> items)
        {
            if (items == null)
            {
                return;
            }

            foreach (var pair in items)
            {
                target[pair.Key] = pair.Value;
            }
        }
    }
}
