/*
 * Set-like collection that records in a ConcurrentDictionary how many times each item was added.
 * ItemAdded fires when a count first reaches 1. ItemRemoved fires when Remove brings a positive
 * count to 0, or when Clear drains an item. The seeding constructors give each item a count of 1
 * and raise neither event.
 */
using System.Collections.Generic;
using System.Linq;

namespace System.Collections.Concurrent
{
    public class ConcurrentReferenceCountedCollection<T> : ICollection<T>
    {
        readonly ConcurrentDictionary<T, int> _inner;

        public Action<T> ItemAdded { get; set; }

        public Action<T> ItemRemoved { get; set; }

        public ConcurrentReferenceCountedCollection() => _inner = new ConcurrentDictionary<T, int>();

        public ConcurrentReferenceCountedCollection(IEnumerable<T> items) => _inner = new ConcurrentDictionary<T, int>(items.Select(x => new KeyValuePair<T, int>(x, 1)));

        public ConcurrentReferenceCountedCollection(IEqualityComparer<T> comparer) => _inner = new ConcurrentDictionary<T, int>(comparer);

        public ConcurrentReferenceCountedCollection(IEnumerable<T> items, IEqualityComparer<T> comparer) => _inner = new ConcurrentDictionary<T, int>(items.Select(x => new KeyValuePair<T, int>(x, 1)), comparer);

        public int Count => _inner.Count;

        public bool IsReadOnly => false;

        public void Clear()
        {
            // Removes keys through the consuming enumerator and raises ItemRemoved for each,
            // whatever its count.
            foreach(var item in _inner.GetConsumingEnumerable())
            {
                ItemRemoved?.Invoke(item.Key);
            }
        }

        public bool Contains(T item) => _inner.ContainsKey(item);

        public void Add(T item)
        {
            // Two Adds of one item give counts 1 then 2 and raise ItemAdded once.
            var count = _inner.AddOrUpdate(item, 1, (_, referenceCount) => ++referenceCount);
            if (count == 1) ItemAdded?.Invoke(item);
        }

        public bool Remove(T item)
        {
            var result = false;
            var updated = false;
            // A missing item is inserted with 0 and leaves updated false, and an existing count is
            // decremented but never below 0.
            var count = _inner.AddOrUpdate(item, 0, (_, referenceCount) =>
            {
                updated = referenceCount > 0;
                return Math.Max(0, --referenceCount);
            });
            // A count of 2 drops to 1 and returns false; the next Remove reaches 0, raises
            // ItemRemoved and returns true. Afterwards the entry is deleted only if its value is
            // 0, which also drops a 0 entry just inserted for a missing item.
            if (count == 0 && updated)
            {
                result = true;
                ItemRemoved?.Invoke(item);
            }
            ((ICollection<KeyValuePair<T, int>>)_inner).Remove(new KeyValuePair<T, int>(item, 0));
            return result;
        }

        public void CopyTo(T[] array, int arrayIndex) => _inner.Keys.CopyTo(array, arrayIndex);

        public IEnumerator<T> GetEnumerator() => _inner.Select(x => x.Key).GetEnumerator();

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
