/*
 * Keeps key/value pairs in a list arranged as a binary min-heap, where the children of index i sit
 * at 2i+1 and 2i+2, so the smallest key stays at index 0. Insert sifts the new pair up and Remove
 * sifts the last pair down from the root. Peek and Remove throw on an empty heap.
 */
using System.Collections.Generic;

namespace System
{
    public class MinBinaryHeap<TPriority, TValue> where TPriority : IComparable<TPriority>
    {
        private readonly List<KeyValuePair<TPriority, TValue>> _items;
        internal List<KeyValuePair<TPriority, TValue>> Items => _items;
        public int Count => _items.Count;

        public MinBinaryHeap()
        {
            _items = new List<KeyValuePair<TPriority, TValue>>();
        }
        public MinBinaryHeap(MinBinaryHeap<TPriority, TValue> other)
        {
            // Copies the pair list, so the two heaps then change independently.
            _items = new List<KeyValuePair<TPriority, TValue>>(other.Items);
        }

        public void Clear() => _items.Clear();

        public void Insert(TPriority key, TValue value) => Insert(new KeyValuePair<TPriority, TValue>(key, value));

        public void Insert(KeyValuePair<TPriority, TValue> entry)
        {
            _items.Add(entry);

            var i = _items.Count - 1;
            if (i == 0) return;
            while (i > 0)
            {
                var pIndex = (i - 1) / 2;

                var parent = _items[pIndex];
                // Parents with a larger key move down a level until the slot for the entry is
                // found; an equal key stops the climb, so the new pair stays below existing
                // equals.
                if (entry.Key.CompareTo(parent.Key) < 0)
                {
                    _items[i] = parent;
                    i = pIndex;
                }
                else
                {
                    break;
                }
            }
            _items[i] = entry;
            return;
        }

        /// <summary>
        /// Inspect the minimum value in the heap
        /// </summary>
        /// <returns></returns>
        public KeyValuePair<TPriority, TValue> Peek()
        {
            if (_items.Count == 0) throw new InvalidOperationException("heap is empty");
            return _items[0];
        }

        public KeyValuePair<TPriority, TValue> Remove()
        {
            if (_items.Count == 0) throw new InvalidOperationException("heap is empty");

            var result = _items[0];

            // With one or two pairs, removing index 0 leaves the remaining one at the root, which
            // is already a valid heap.
            if (_items.Count <= 2)
            {
                _items.RemoveAt(0);
                return result;
            }

            _items[0] = _items[_items.Count - 1];
            _items.RemoveAt(_items.Count - 1);

            int index = 0, connectIndex = 0;

            while (true)
            {
                // Picks the smallest of the node and its children; keys [1, 4, 2, 7] become [7, 4,
                // 2] after taking 1, and 7 swaps with 2 into index 2, which has no children.
                var left = 2 * index + 1;
                var right = left + 1;

                if (left < _items.Count)
                {
                    var current = _items[index];
                    if (_items[left].Key.CompareTo(current.Key) < 0) connectIndex = left;
                }
                else break;

                if (right < _items.Count)
                {
                    var current = _items[connectIndex];
                    if (_items[right].Key.CompareTo(current.Key) < 0) connectIndex = right;
                }

                if (index != connectIndex)
                {
                    // The tuple swaps the two slots in a single statement.
                    _items[connectIndex] = (_items[index], _items[index] = _items[connectIndex]).Item1;
                }
                else break;

                index = connectIndex;
            }
            return result;
        }
    }
}
