/*
 * Keeps a set of distinct, non-null items in insertion order, guarded by a lock object that the
 * caller supplies. A dictionary maps each item to its node in a linked list. Membership tests and
 * removals find the node directly instead of scanning the list, and the list keeps the order for
 * Snapshot. Add, Remove and Clear change both collections together under the lock.
 */
using System;
using System.Collections.Generic;

namespace LORBEREL.Drivers.PptComApi.PerformancePatches
{
    public sealed class GlobalProxyListSidecar<T> where T : class
    {
        /// <summary>
        /// Keys are compared with ReferenceEqualityComparer&lt;T&gt;.Default, so that comparer
        /// decides what Add treats as a duplicate.
        /// </summary>
        private readonly Dictionary<T, LinkedListNode<T>> _index;
        private readonly LinkedList<T> _order;
        /// <summary>
        /// Because the lock is a caller-supplied object, these members are serialized with any
        /// other code that locks on the same object.
        /// </summary>
        private readonly object _lock;

        public GlobalProxyListSidecar(object lockTarget)
        {
            if (lockTarget == null)
            {
                throw new ArgumentNullException(nameof(lockTarget));
            }

            _lock = lockTarget;

            _index = new Dictionary<T, LinkedListNode<T>>(
                ReferenceEqualityComparer<T>.Default);

            _order = new LinkedList<T>();
        }

        public int Count
        {
            get
            {
                lock (_lock)
                {
                    return _order.Count;
                }
            }
        }

        public bool Add(T item)
        {
            if (item == null)
            {
                return false;
            }

            lock (_lock)
            {
                // A duplicate returns false and keeps its first position in the order.
                if (_index.ContainsKey(item))
                {
                    return false;
                }

                var node = _order.AddLast(item);
                _index[item] = node;
                return true;
            }
        }

        public bool Remove(T item)
        {
            if (item == null)
            {
                return false;
            }

            lock (_lock)
            {
                if (!_index.TryGetValue(item, out var node))
                {
                    return false;
                }

                _order.Remove(node);
                _index.Remove(item);
                return true;
            }
        }

        public bool Contains(T item)
        {
            if (item == null)
            {
                return false;
            }

            lock (_lock)
            {
                return _index.ContainsKey(item);
            }
        }

        /// <summary>
        /// The items are copied into a new array in insertion order, so callers can iterate it
        /// after the lock is released while the set keeps changing.
        /// </summary>
        public T[] Snapshot()
        {
            lock (_lock)
            {
                var array = new T[_order.Count];
                _order.CopyTo(array, 0);
                return array;
            }
        }

        public void Clear()
        {
            lock (_lock)
            {
                _index.Clear();
                _order.Clear();
            }
        }
    }
}
