/*
 * Thread-safe priority queue that keeps one ConcurrentQueue per priority inside a
 * SortedDictionary, so values of equal priority leave in insertion order. Enqueue, both dequeues,
 * Clear and the enumerator's snapshot take _queuesSync, and _count is changed with Interlocked so
 * Count can be read without the lock. An AsyncBoolean tracks whether items are present, which lets
 * the async TryDequeue wait for an Enqueue before trying the synchronous dequeue.
 */
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace System.Collections.Concurrent
{
    public class ConcurrentPriorityQueue<TValue, TPriority> : Disposable, IProducerConsumerCollection<(TValue value, TPriority priority)>
    {
        /// <summary>
        /// Sorted by the Inverted() form of the comparer, and TryDequeue walks the keys in this
        /// order and serves the first non-empty queue. Queues that become empty stay here until
        /// Clear, and the scan steps past them.
        /// </summary>
        readonly SortedDictionary<TPriority, ConcurrentQueue<TValue>> _queuesByPriority;
        int _count;
        readonly object _queuesSync = new object();
        /// <summary>
        /// Enqueue sets it to true, each dequeue recomputes it from _count, and Clear resets it.
        /// </summary>
        readonly AsyncBoolean _hasItems = new AsyncBoolean(false);

        public ConcurrentPriorityQueue(IComparer<TPriority> priorityComparer = null)
        {
            priorityComparer = priorityComparer ?? Comparer<TPriority>.Default;
            _queuesByPriority = new SortedDictionary<TPriority, ConcurrentQueue<TValue>>(priorityComparer.Inverted());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Clear();
            base.Dispose(disposing);
        }

        public void Enqueue(TValue value, TPriority priority)
        {
            ConcurrentQueue<TValue> queue;
            lock (_queuesSync)
            {
                queue = _queuesByPriority.GetOrAdd(priority, _ => new ConcurrentQueue<TValue>());
                queue.Enqueue(value);
                Interlocked.Increment(ref _count);
                _hasItems.Value = true;
            }
        }

        public void Enqueue((TValue value, TPriority priority) item) => Enqueue(item.value, item.priority);

        public bool TryDequeue(out (TValue value, TPriority priority) item)
        {
            item = default;
            lock(_queuesSync)
            {
                foreach(var pair in _queuesByPriority)
                {
                    if(pair.Value.TryDequeue(out var v))
                    {
                        // Decrement returns the new count, so the flag turns false only when this
                        // call took the last item: a count of 1 goes to 0.
                        _hasItems.Value = Interlocked.Decrement(ref _count) > 0;
                        item = (v, pair.Key);
                        return true;
                    }
                }
            }
            return false;
        }

        public async Task<Result<(TValue value, TPriority priority)>> TryDequeue(TimeSpan? timeout = default, CancellationToken cancellationToken = default)
        {
            // Another consumer can take the item between the wait and the synchronous dequeue. In
            // that case, or when the wait returns false, a default-constructed Result is returned
            // instead of Result.Success.
            if(await _hasItems.WaitUntilTrue(timeout, cancellationToken) && TryDequeue(out var item)) return Result.Success(item);
            return new Result<(TValue value, TPriority priority)>();
        }

        public void Clear()
        {
            lock(_queuesSync)
            {
                _queuesByPriority.Clear();
                _count = 0;
                _hasItems.Value = false;
            }
        }

        public bool IsEmpty => Count == 0;

        public int Count => _count;

        public void CopyTo((TValue, TPriority)[] array, int index)
        {
            // Room is checked against Count at the time of the call, and items are then copied in
            // enumeration order.
            if (array.Length - index < Count) throw new ArgumentException("destination array is not large enough");
            foreach (var item in this) array[index++] = item;
        }

        public (TValue, TPriority)[] ToArray() => this.As<IEnumerable<(TValue, TPriority)>>().ToArray();

        bool IProducerConsumerCollection<(TValue value, TPriority priority)>.TryAdd((TValue value, TPriority priority) item)
        {
            Enqueue(item);
            // Enqueue cannot refuse an item, so the add reports success.
            return true;
        }

        bool IProducerConsumerCollection<(TValue value, TPriority priority)>.TryTake(out (TValue value, TPriority priority) item) => TryDequeue(out item);

        public IEnumerator<(TValue value, TPriority priority)> GetEnumerator()
        {
            List<(TPriority, ConcurrentQueue<TValue>)> queuesSnapshot;
            // Only the list of priority and queue pairs is copied under the lock. The contents of
            // each queue are read after the lock is released.
            lock (_queuesSync) queuesSnapshot = _queuesByPriority.Select(pair => (pair.Key, pair.Value)).ToList();
            foreach(var (priority, queue) in queuesSnapshot)
            {
                foreach (var value in queue) yield return (value, priority);
            }
        }

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        void global::System.Collections.ICollection.CopyTo(Array array, int index)
        {
            if (array.Length - index < Count) throw new ArgumentException("destination array is not large enough");
            foreach (var item in this) array.SetValue(item, index++);
        }

        bool global::System.Collections.ICollection.IsSynchronized => false;

        object global::System.Collections.ICollection.SyncRoot => null;
    }
}
