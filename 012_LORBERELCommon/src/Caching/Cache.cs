/*
 * Keeps values in a dictionary keyed by TKey and trims it once it grows past a limit, dropping the
 * least-hit entries first. AddOrUpdate stores an item with a zero hit count and then runs
 * eviction. TryGet adds one to the hit count on each hit, and eviction ranks entries by that
 * count.
 */
using System.Collections.Generic;
using System.Linq;

namespace LORBEREL.Common.Caching
{
    public class Cache<TKey, TValue>
    {
        protected readonly Dictionary<TKey, CacheItem> _cache = new Dictionary<TKey, CacheItem>();

        protected class CacheItem
        {
            public long TimestampTicks;
            public ulong HitCount;
            public long CacheKey => this.TimestampTicks;
            public TKey Key;
            public TValue Value;
        }

        public class EvictionPolicyData
        {
            public int MaxItems;
            /// <summary>
            /// This is half the limit, rounded down. With the default 10,000, the 10,001st entry
            /// removes 5,000 and leaves 5,001.
            /// </summary>
            public int EvictionCount => this.MaxItems / 2;
        }

        public EvictionPolicyData EvictionPolicy { get; set; } = new EvictionPolicyData()
        {
            MaxItems = 10_000
        };

        public void AddOrUpdate(TKey key, TValue value)
        {
            var cacheItem = new CacheItem()
            {
                TimestampTicks = System.DateTime.Now.Ticks,
                HitCount = 0,
                Key = key,
                Value = value,
            };
            // Writing to an existing key replaces its item, so its hit count starts again at zero.
            this._cache[key] = cacheItem;
            this.Evict();
        }

        public bool TryGet(TKey key, ref TValue value)
        {
            if (this._cache.TryGetValue(key, out var cachedItem))
            {
                value = cachedItem.Value;
                cachedItem.HitCount++;
                return true;
            }
            // On a miss the ref argument keeps whatever value the caller passed in.
            return false;
        }

        public bool Remove(TKey key)
        {
            return this._cache.Remove(key);
        }

        public IReadOnlyCollection<TKey> GetAllKeys()
        {
            return this._cache.Keys.ToList();
        }

        private void Evict()
        {
            if (this._cache.Keys.Count <= this.EvictionPolicy.MaxItems)
            {
                return;
            }
            // Ties in hit count are broken by key order. The entry just added has zero hits, so it
            // can be among the entries removed.
            this._cache
                .AsParallel()
                .OrderBy(a => a.Value.HitCount)
                .ThenBy(a => a.Key)
                .Take(this.EvictionPolicy.EvictionCount)
                .Select(a => a.Key)
                .ToList()
                .ForEach(a => this._cache.Remove(a));
        }
    }
}
