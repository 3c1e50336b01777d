/*
 * Draining and lookup helpers for the concurrent collections. The consuming enumerators are lazy:
 * each item is removed only when the loop asks for it, and stopping early leaves the rest in
 * place.
 */
using System.Collections.Generic;

namespace System.Collections.Concurrent
{
    public static class Xtensions
    {
        public static void Clear<T>(this ConcurrentBag<T> @this)
        {
            while (@this.TryTake(out _)) { }
        }

        public static IEnumerable<T> GetConsumingEnumerable<T>(this ConcurrentBag<T> @this)
        {
            while (@this.TryTake(out var item))
            {
                yield return item;
            }
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> @this, TKey key) => @this.TryGetValue(key, out var result) ? result : default(TValue);

        public static IEnumerable<KeyValuePair<TKey, TValue>> GetConsumingEnumerable<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> @this)
        {
            // Keys is a snapshot, so keys added later are not visited. TryRemove skips a key that
            // another thread has already removed.
            foreach (var key in @this.Keys)
            {
                if (@this.TryRemove(key, out var value)) yield return new KeyValuePair<TKey, TValue>(key, value);
            }
        }

        public static IEnumerable<T> GetConsumingEnumerable<T>(this ConcurrentQueue<T> @this)
        {
            while (@this.TryDequeue(out var item))
            {
                yield return item;
            }
        }
    }
}
