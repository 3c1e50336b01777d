/*
 * Extension methods for collections, dictionaries, sequences and enumerators, mostly thin wrappers
 * over LINQ and the collection interfaces. Mutating helpers such as AddTo, AddRange, AddFluent,
 * GetOrAdd and TryRemove change the collection passed in and return it or the item, so calls can
 * chain. Sequence helpers are mostly lazy: iterator methods run nothing until enumerated. Several
 * build on each other, such as IsNotNullOrEmpty over IsNullOrEmpty over IsEmpty, or the
 * IEnumerable Deconstruct overloads over GetNextOrDefault and the enumerator ToEnumerable. Batch
 * and JoinFull do part of their work at call time and part during enumeration, so when each step
 * runs matters.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.System.Collections.Generic;

namespace System.Collections.Generic
{
    public static class Xtensions
    {
        /// <summary>
        /// Add to collection and return the item.
        /// </summary>
        public static T AddTo<T>(this T @this, ICollection<T> collection)
        {
            // The collection is modified in place; the same item comes back so the call can sit
            // inside an expression.
            collection.Add(@this);
            return @this;
        }

        /// <summary>
        /// Adds every item in enumeration order, enumerating items once, and returns the same
        /// collection; an empty sequence leaves it unchanged. The TCollection parameter keeps the
        /// caller's concrete type for chaining.
        /// </summary>
        public static TCollection AddRange<TCollection, TItem>(this TCollection @this, IEnumerable<TItem> items)
        where TCollection : ICollection<TItem>
        {
            foreach (var item in items)
                @this.Add(item);

            return @this;
        }

        /// <summary>
        /// Passes an Add of item to Apply and returns what Apply returns, keeping the concrete
        /// collection type.
        /// </summary>
        public static TCollection AddFluent<TCollection, TItem>(this TCollection @this, TItem item)
        where TCollection : ICollection<TItem>
            => @this.Apply(x => x.Add(item));

        /// <summary>
        /// Reverse order of comparison.
        /// </summary>
        public static IComparer<T> Inverted<T>(this IComparer<T> @this)
            => new InvertedComparer<T>(@this);

        // ------------------------------------------------------------------
        // IDictionary
        // ------------------------------------------------------------------

        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> @this, TKey key, TValue defaultValue = default)
            => @this.TryGetValue(key, out var value) ? value : defaultValue;

        /// <summary>
        /// Overload for dictionaries holding objects: a stored value is returned only if it is a
        /// TValue. A present key whose value is null or of another type yields defaultValue; for
        /// example, a stored string "5" read as int gives 0 rather than an exception.
        /// </summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, object> @this, TKey key, TValue defaultValue = default)
            => @this.TryGetValue(key, out var value) && value is TValue result
                ? result
                : defaultValue;

        /// <summary>
        /// The factory runs only on a miss, and its result is stored before returning, so a later
        /// call with the same key returns the stored value without calling the factory again.
        /// </summary>
        public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> @this, TKey key, Func<TKey, TValue> valueFactory)
        {
            if (@this.TryGetValue(key, out var value))
                return value;

            value = valueFactory(key);

            // The indexer is used rather than Add; the key was just found absent, so this stores a
            // new entry.
            @this[key] = value;

            return value;
        }

        /// <summary>
        /// Unlike the factory overload, value is computed by the caller before the call even when
        /// the key already exists; an existing entry is kept and returned, not replaced.
        /// </summary>
        public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> @this, TKey key, TValue value)
        {
            if (@this.TryGetValue(key, out var result))
                return result;

            @this[key] = value;

            return value;
        }

        public static IDictionary<TKey, TValue> AddFluent<TKey, TValue>(this IDictionary<TKey, TValue> @this, TKey key, TValue value)
        {
            // IDictionary.Add, unlike the indexer, rejects a key that is already present, so a
            // duplicate key fails here instead of overwriting.
            @this.Add(key, value);
            return @this;
        }

        public static IDictionary<TKey, TValue> AddFluent<TKey, TValue>(this IDictionary<TKey, TValue> @this, KeyValuePair<TKey, TValue> item)
        {
            @this.Add(item);
            return @this;
        }

        /// <summary>
        /// The check is on the value, not the key: a null value is skipped without error, while a
        /// non-null value goes through Add, which still rejects a key already present.
        /// </summary>
        public static IDictionary<TKey, TValue> TryAddFluent<TKey, TValue>(this IDictionary<TKey, TValue> @this, TKey key, TValue value)
        {
            if (value is not null)
                @this.Add(key, value);

            return @this;
        }

        /// <summary>
        /// On a miss, TryGetValue leaves value as default(TValue) and nothing changes; on a hit the
        /// entry is removed and its value handed back. JoinFull uses this to consume matched inner
        /// items.
        /// </summary>
        public static bool TryRemove<TKey, TValue>(this IDictionary<TKey, TValue> @this, TKey key, out TValue value)
        {
            if (@this.TryGetValue(key, out value))
            {
                @this.Remove(key);
                return true;
            }

            return false;
        }

        public static bool EqualsDeep<TKey, TValue>(
            this IDictionary<TKey, TValue> @this, IDictionary<TKey, TValue> other,
            IEqualityComparer<TValue> valueEqualityComparer = null)
        {
            // A null other is never equal, and this is checked before anything reads its members.
            if (other.IsNull())
                return false;

            // The same reference means identical contents.
            if (@this == other)
                return true;

            // With equal counts, finding every key of this in other proves other has no extra
            // keys, so the loop below need only walk one side.
            if (@this.Count != other.Count)
                return false;

            // Values compare with the given comparer, or with the default equality comparer when
            // none is passed; keys are matched by other's own lookup.
            valueEqualityComparer ??= EqualityComparer<TValue>.Default;

            foreach (var keyValuePair in @this)
            {
                // Stops at the first key missing from other or at the first differing value.
                if ( other.TryGetValue(keyValuePair.Key, out var otherValue).IsFalse()) return false;
                if (valueEqualityComparer.Equals(keyValuePair.Value, otherValue).IsFalse()) return false;
            }

            return true;
        }

        // ------------------------------------------------------------------
        // IEnumerable
        // ------------------------------------------------------------------

        /// <summary>
        /// resultSelector can be an identity function if you only want to enumerate.
        /// </summary>
        public static IEnumerable<TResult> Batch<TSource, TResult>(
            this IEnumerable<TSource> @this, int size, Func<IEnumerable<TSource>, TResult> resultSelector)
        {
            // The switch runs when Batch is called, because Batch itself is not an iterator; only
            // the local functions defer work. It picks a single-batch path when the whole source
            // fits in one batch, and otherwise falls through to Fallback(size).
            switch (@this)
            {
                // An empty ICollection yields no batches at all. One with at most size items
                // becomes a single batch; for example, 3 items with size 5 give one array of 3.
                case ICollection<TSource> collection:
                {
                    var count = collection.Count;
                    if (count == 0) return Enumerable.Empty<TResult>();
                    if (collection.Count <= size)
                        return Collection(collection);
                    break;
                }
                // Reached only for read-only collections that are not also ICollection, because
                // the earlier case matches first.
                case IReadOnlyCollection<TSource> collection:
                {
                    var count = collection.Count;
                    if (count == 0) return Enumerable.Empty<TResult>();
                    if (@this is IReadOnlyList<TSource> list && list.Count <= size)
                        return ReadonlyList(list);
                    // A read-only collection that is not a list still fits in one batch; Fallback
                    // with its own count makes one array of exactly that length.
                    if (collection.Count <= size)
                        return Fallback(collection.Count);
                    break;
                }
            }

            // Reached for sources larger than size and for plain sequences whose count is unknown.
            return Fallback(size);

            // CopyTo fills a fresh array in one call.
            IEnumerable<TResult> Collection(ICollection<TSource> collection)
            {
                var array = new TSource[collection.Count];

                collection.CopyTo(array, 0);

                yield return resultSelector(array);
            }

            // Copies by index, since IReadOnlyList has no CopyTo.
            IEnumerable<TResult> ReadonlyList(IReadOnlyList<TSource> collection)
            {
                var array = new TSource[collection.Count];

                for (var i = 0; i < collection.Count; i++)
                    array[i] = collection[i];

                yield return resultSelector(array);
            }

            // Streams the source, filling a new array for each batch. For 7 items and size 3 it
            // yields [a,b,c], then [d,e,f], then a one-slot [g].
            IEnumerable<TResult> Fallback(int size2)
            {
                var array = default(TSource[]);
                var len = 0;

                foreach (var item in @this)
                {
                    if (array == null)
                        array = new TSource[size2];

                    array[len++] = item;

                    if (len == size2)
                    {
                        yield return resultSelector(array);
                        len = 0;
                        // Setting array to null makes the next item allocate a new array, so a
                        // batch already handed to resultSelector is never overwritten and can be
                        // kept.
                        array = null;
                    }
                }

                // Only a partly filled last batch remains here; a full one was already yielded and
                // set to null.
                if (array is not null && len > 0)
                {
                    // Trims the unused tail slots so the last batch holds only real items.
                    Array.Resize(ref array, len);
                    yield return resultSelector(array);
                }
            }
        }

        /// <summary>
        /// With the identity selector, each batch is the TSource array itself, typed as
        /// IEnumerable.
        /// </summary>
        public static IEnumerable<IEnumerable<TSource>> Batch<TSource>(this IEnumerable<TSource> @this, int size)
            => @this.Batch(size, x => x);

        /// <summary>
        /// Is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsEmpty<T>(this IEnumerable<T> @this)
        {
            // Pulls at most one element and disposes the enumerator, so a lazy source runs only as
            // far as its first item.
            using var enumerator = @this.GetEnumerator();
            return enumerator.MoveNext().IsFalse();
        }

        /// <summary>
        /// Is not empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsNotEmpty<T>(this IEnumerable<T> @this)
            => IsEmpty(@this).IsFalse();

        /// <summary>
        /// Is it null or empty?
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> @this)
            => @this.IsNull() || @this.IsEmpty();

        /// <summary>
        /// Not (null or empty)?
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsNotNullOrEmpty<T>(this IEnumerable<T> @this)
            => @this.IsNullOrEmpty().IsFalse();

        /// <summary>
        /// Intersperse an element between elements.
        /// </summary>
        public static IEnumerable<T> Intersperse<T>(this IEnumerable<T> @this, T element)
        {
            // The flag is false only before the first value, so the separator goes between values
            // and never before the first or after the last. For example, [a,b,c] with x gives
            // a,x,b,x,c, while an empty or one-item source gets no separator.
            var returnElement = false;
            foreach (var value in @this)
            {
                if (returnElement) yield return element;
                yield return value;
                returnElement = true;
            }
        }

        /// <summary>
        /// Lazy: action runs for an item just before that item is yielded, only as far as the
        /// result is enumerated, and again on each new enumeration.
        /// </summary>
        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> @this, Action<T> action)
        {
            foreach (var item in @this)
            {
                action(item);
                yield return item;
            }
        }

        /// <summary>
        /// Resulting enumerable does not contain <c>null</c>.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEnumerable<T> ExceptNull<T>(this IEnumerable<T> @this) where T : class
            => @this.Where(x => x is not null);

        /// <summary>
        /// String.Join.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string JoinToString<T>(this IEnumerable<T> @this, string separator)
            => String.Join(separator, @this);

        /// <summary>
        /// String.Join.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string JoinToString<T>(this IEnumerable<T> @this, char separator)
            => String.Join(separator.ToString(), @this);

        /// <summary>
        /// ReferenceEquals covers the same instance and, together with the next line, two nulls;
        /// one null and one non-null gives false. Otherwise SequenceEqual compares item by item, in
        /// order, with the default equality.
        /// </summary>
        public static bool EqualsDeep<T>(this IEnumerable<T> @this, IEnumerable<T> other)
            => ReferenceEquals(@this, other)
               || (@this.IsNull() && other.IsNull())
               || (@this.IsNotNull() && other.IsNotNull() && @this.SequenceEqual(other));

        /// <summary>
        /// Because Select is lazy, the selector runs on the first element only; an empty source
        /// gives default(TResult).
        /// </summary>
        public static TResult SelectFirstOrDefault<T, TResult>(this IEnumerable<T> @this, Func<T, TResult> selector)
            => @this.Select(selector).FirstOrDefault();

        /// <summary>
        /// Returns the receiver, not the source, after AddRange has enumerated the source once.
        /// </summary>
        public static TReceiver AddTo<T, TReceiver>(this IEnumerable<T> @this, TReceiver receiver)
            where TReceiver : ICollection<T>
        {
            receiver.AddRange(@this);
            return receiver;
        }

        public static IEnumerable<T> Traverse<T>(this T @this, Func<T, T> childSelector)
        {
            var stack = new Stack<T>(new []{@this});
            while (stack.Any())
            {
                var next = stack.Pop();
                if (next != null)
                {
                    yield return next;
                    // A null child is pushed too; it is popped next and skipped, which ends the
                    // walk.
                    stack.Push(childSelector(next));
                }
            }
        }

        /// <summary>
        /// Depth-first pre-order walk of a tree. Children are pushed in the order given, so the
        /// last child is visited first. Unlike the chain overload, items are not checked for null
        /// before being yielded or passed to childSelector.
        /// </summary>
        public static IEnumerable<T> Traverse<T>(this T @this, Func<T, IEnumerable<T>> childSelector)
        {
            var stack = new Stack<T>(new[] { @this });
            while (stack.Any())
            {
                var next = stack.Pop();
                yield return next;
                foreach (var child in childSelector(next))
                {
                    stack.Push(child);
                }
            }
        }

        /// <summary>
        /// Same walk, started from several roots. The Stack constructor pushes the roots in
        /// sequence order, so the last root comes out first; with roots [r1, r2], the subtree of r2
        /// is visited before that of r1.
        /// </summary>
        public static IEnumerable<T> Traverse<T>(this IEnumerable<T> @this, Func<T, IEnumerable<T>> childSelector)
        {
            var stack = new Stack<T>(@this);
            while (stack.Any())
            {
                var next = stack.Pop();
                yield return next;
                foreach (var child in childSelector(next)) stack.Push(child);
            }
        }

        /// <summary>
        /// Lets callers enumerate a possibly null sequence without a separate null check.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T> @this)
            => @this ?? Enumerable.Empty<T>();

        /// <summary>
        /// In Sql you can so something like: select * from A full join B A.id = B.id
        /// `JoinFull` does this on enumerables.
        ///
        /// The approach used here is to go trough outer table and remove found items for inner collection.
        /// </summary>
        public static IEnumerable<TResult> JoinFull<TOuter, TInner, TKey, TResult>(
            this IEnumerable<TOuter> outer,
            IEnumerable<TInner> inner,
            Func<TOuter, TKey> outerKeySelector,
            Func<TInner, TKey> innerKeySelector,
            Func<TOuter, TInner, TResult> resultSelector,
            TOuter outerMissingValue = default,
            TInner innerMissingValue = default)
        {
            // Built at call time, and ToDictionary rejects duplicate inner keys. The index is then
            // consumed by the query below as that query is enumerated.
            var innerIndex = inner.ToDictionary(innerKeySelector);

            // Each outer item is paired either with the inner item of its key, which is then
            // removed from the index, or with innerMissingValue. Because entries are removed, a
            // second outer item with the same key gets innerMissingValue. Concat reads the inner
            // pass only after the outer pass is done, so the keys still in the index are exactly
            // the unmatched inner items, each paired with outerMissingValue. For outer keys [1,2]
            // and inner keys [2,3] the pairs are (o1, missing), (o2, i2), (missing, i3). The
            // removals stay in the index across enumerations of the result.
            return outer
                .Select(outerItem => new Tuple<TOuter, TInner>(
                    outerItem,
                    innerIndex.TryRemove(outerKeySelector(outerItem), out var innerItem) ? innerItem : innerMissingValue)
                )
                .Concat(inner
                    .Where(innerItem => innerIndex.ContainsKey(innerKeySelector(innerItem)))
                    .Select(innerItem => new Tuple<TOuter, TInner>(outerMissingValue, innerItem)))
                .Select(joinTuple => resultSelector(joinTuple.Item1, joinTuple.Item2));
        }

        // ------------------------------------------------------------------
        // Tuple
        // ------------------------------------------------------------------

        /// <summary>
        /// If <paramref name="this"/> has no more than 1 item `rest` is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Deconstruct<T>(this IEnumerable<T> @this, out T item0, out IEnumerable<T> rest)
        {
            // Reads the first item, or default if there is none, then wraps the same enumerator as
            // rest, so rest continues lazily from the second item. Because rest shares that
            // enumerator, a second enumeration of rest finds it already past those items.
            var enumerator = @this.GetEnumerator();
            item0 = enumerator.GetNextOrDefault();
            rest = enumerator.ToEnumerable();
        }

        /// <summary>
        /// If <paramref name="this"/> has no more than 2 items `rest` is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Deconstruct<T>(this IEnumerable<T> @this, out T item0, out T item1, out IEnumerable<T> rest)
        {
            // Same pattern for two items: missing items come back as default, and rest starts
            // after the second item.
            var enumerator = @this.GetEnumerator();
            item0 = enumerator.GetNextOrDefault();
            item1 = enumerator.GetNextOrDefault();
            rest = enumerator.ToEnumerable();
        }

        /// <summary>
        /// If <paramref name="this"/> has no more than 3 items `rest` is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Deconstruct<T>(this IEnumerable<T> @this, out T item0, out T item1, out T item2, out IEnumerable<T> rest)
        {
            var enumerator = @this.GetEnumerator();
            item0 = enumerator.GetNextOrDefault();
            item1 = enumerator.GetNextOrDefault();
            item2 = enumerator.GetNextOrDefault();
            rest = enumerator.ToEnumerable();
        }

        /// <summary>
        /// If <paramref name="this"/> has no more than 4 items `rest` is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Deconstruct<T>(
            this IEnumerable<T> @this,
            out T item0, out T item1, out T item2, out T item3,
            out IEnumerable<T> rest)
        {
            var enumerator = @this.GetEnumerator();
            item0 = enumerator.GetNextOrDefault();
            item1 = enumerator.GetNextOrDefault();
            item2 = enumerator.GetNextOrDefault();
            item3 = enumerator.GetNextOrDefault();
            rest = enumerator.ToEnumerable();
        }

        /// <summary>
        /// If <paramref name="this"/> has no more than 5 items `rest` is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Deconstruct<T>(
            this IEnumerable<T> @this,
            out T item0, out T item1, out T item2, out T item3, out T item4,
            out IEnumerable<T> rest)
        {
            var enumerator = @this.GetEnumerator();
            item0 = enumerator.GetNextOrDefault();
            item1 = enumerator.GetNextOrDefault();
            item2 = enumerator.GetNextOrDefault();
            item3 = enumerator.GetNextOrDefault();
            item4 = enumerator.GetNextOrDefault();
            rest = enumerator.ToEnumerable();
        }

        /// <summary>
        /// If <paramref name="this"/> has no more than 6 items `rest` is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Deconstruct<T>(
            this IEnumerable<T> @this,
            out T item0, out T item1, out T item2, out T item3, out T item4, out T item5,
            out IEnumerable<T> rest)
        {
            var enumerator = @this.GetEnumerator();
            item0 = enumerator.GetNextOrDefault();
            item1 = enumerator.GetNextOrDefault();
            item2 = enumerator.GetNextOrDefault();
            item3 = enumerator.GetNextOrDefault();
            item4 = enumerator.GetNextOrDefault();
            item5 = enumerator.GetNextOrDefault();
            rest = enumerator.ToEnumerable();
        }

        /// <summary>
        /// If <paramref name="this"/> has no more than 7 items `rest` is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Deconstruct<T>(
            this IEnumerable<T> @this,
            out T item0, out T item1, out T item2, out T item3, out T item4, out T item5, out T item6,
            out IEnumerable<T> rest)
        {
            var enumerator = @this.GetEnumerator();
            item0 = enumerator.GetNextOrDefault();
            item1 = enumerator.GetNextOrDefault();
            item2 = enumerator.GetNextOrDefault();
            item3 = enumerator.GetNextOrDefault();
            item4 = enumerator.GetNextOrDefault();
            item5 = enumerator.GetNextOrDefault();
            item6 = enumerator.GetNextOrDefault();
            rest = enumerator.ToEnumerable();
        }

        /// <summary>
        /// If <paramref name="this"/> has no more than 8 items `rest` is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Deconstruct<T>(
            this IEnumerable<T> @this,
            out T item0, out T item1, out T item2, out T item3, out T item4, out T item5, out T item6, out T item7,
            out IEnumerable<T> rest)
        {
            // This is the largest arity; any further items stay in rest.
            var enumerator = @this.GetEnumerator();
            item0 = enumerator.GetNextOrDefault();
            item1 = enumerator.GetNextOrDefault();
            item2 = enumerator.GetNextOrDefault();
            item3 = enumerator.GetNextOrDefault();
            item4 = enumerator.GetNextOrDefault();
            item5 = enumerator.GetNextOrDefault();
            item6 = enumerator.GetNextOrDefault();
            item7 = enumerator.GetNextOrDefault();
            rest = enumerator.ToEnumerable();
        }

        /// <summary>
        /// Wraps a single value, null included, as a one-item sequence; this overload is for
        /// values, and the one below is for enumerators.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEnumerable<T> ToEnumerable<T>(this T @this)
        {
            yield return @this;
        }

        // ------------------------------------------------------------------
        // Enum
        // ------------------------------------------------------------------

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEnumerable<TTargetEnum> ToEnumExact<TTargetEnum>(this IEnumerable<string> @this)
        where TTargetEnum : Enum
        {
            // Each name goes to Parse with no filtering, one per yielded value, and only as the
            // result is enumerated.
            foreach (var name in @this)
                yield return Enum<TTargetEnum>.Parse(name);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEnumerable<TTargetEnum> ToEnum<TTargetEnum>(this IEnumerable<string> @this)
        where TTargetEnum : Enum
        {
            // Names that TryParse rejects are dropped, so the result can be shorter than the
            // input.
            foreach (var name in @this)
                if (Enum<TTargetEnum>.TryParse(name, out var value))
                    yield return value;
        }

        // ------------------------------------------------------------------
        // Conversions
        // ------------------------------------------------------------------

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEnumerable<T> TakeOrValue<T>(this IEnumerable<T> @this, int count, T value)
            => @this.Concat(Enumerable.Repeat(value, count)).Take(count);

        /// <summary>
        /// Pads the source with a sequence that Enumerator.Generate builds from valueFactory;
        /// Take(count) bounds the total length.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEnumerable<T> TakeOrGenerateValue<T>(this IEnumerable<T> @this, int count, Func<T> valueFactory)
            => @this.Concat(Enumerator.Generate(valueFactory, null)).Take(count);

        /// <summary>
        /// Pads with default(T): for int, [1,2] with count 4 gives 1,2,0,0, while a longer source
        /// is cut to count items.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEnumerable<T> TakeOrDefault<T>(this IEnumerable<T> @this, int count)
            => @this.TakeOrValue(count, default(T));

        // ------------------------------------------------------------------
        // Duplicates
        // ------------------------------------------------------------------

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEnumerable<IGrouping<TKey, T>> GetDuplicatesBy<T, TKey>(this IEnumerable<T> @this, Func<T, TKey> keySelector)
            => @this.GroupBy(keySelector).Where(x => x.Count() > 1);

        /// <summary>
        /// Groups the items by themselves. GroupBy reads the whole source before the first group is
        /// returned, and each group keeps every member, so [1,2,2,3,3,3] gives a group for 2 with
        /// two items and a group for 3 with three.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEnumerable<IGrouping<T, T>> GetDuplicates<T>(this IEnumerable<T> @this)
            => @this.GetDuplicatesBy(x => x);

        /// <summary>
        /// Any stops at the first duplicate group, but grouping has already consumed the entire
        /// source.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasDuplicatesBy<T, TKey>(this IEnumerable<T> @this, Func<T, TKey> keySelector)
            => @this.GetDuplicatesBy(keySelector).Any();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasDuplicates<T>(this IEnumerable<T> @this)
            => @this.GetDuplicates().Any();

        // ------------------------------------------------------------------
        // Enumerators
        // ------------------------------------------------------------------

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T GetNext<T>(this IEnumerator<T> @this)
        {
            // The MoveNext result goes to CheckIsTrue along with a lambda for the message; Current
            // is read only after that call.
            @this.MoveNext().CheckIsTrue(_ => "reached the end of IEnumerable");

            return @this.Current;
        }

        /// <summary>
        /// A default result cannot be told apart from a stored default item. The IEnumerable
        /// Deconstruct overloads use this to fill missing items.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T GetNextOrDefault<T>(this IEnumerator<T> @this)
            => @this.MoveNext() ? @this.Current : default;

        /// <summary>
        /// Continues from wherever the enumerator stands, without resetting or disposing it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEnumerable<T> ToEnumerable<T>(this IEnumerator<T> @this)
        {
            while (@this.MoveNext()) yield return @this.Current;
        }
        // ------------------------------------------------------------------
        // IList
        // ------------------------------------------------------------------

        #region Tuple-like

        public static void Deconstruct<T>(this IList<T> @this, out T first, out IList<T> rest)
        {
            // Missing positions come back as default instead of throwing.
            first = @this.Count > 0 ? @this[0] : default;
            // rest is a new List copied from index 1, empty for lists of one item or none;
            // changing it does not touch the source.
            rest = @this.Skip(1).ToList();
        }

        public static void Deconstruct<T>(this IList<T> @this, out T first, out T second, out IList<T> rest)
        {
            first = @this.Count > 0 ? @this[0] : default;
            second = @this.Count > 1 ? @this[1] : default;
            rest = @this.Skip(2).ToList();
        }

        public static void Deconstruct<T>(this IList<T> @this, out T first, out T second, out T third, out IList<T> rest)
        {
            first = @this.Count > 0 ? @this[0] : default;
            second = @this.Count > 1 ? @this[1] : default;
            third = @this.Count > 2 ? @this[2] : default;
            rest = @this.Skip(3).ToList();
        }

        public static void Deconstruct<T>(this IList<T> @this, out T first, out T second, out T third, out T forth, out IList<T> rest)
        {
            first = @this.Count > 0 ? @this[0] : default;
            second = @this.Count > 1 ? @this[1] : default;
            third = @this.Count > 2 ? @this[2] : default;
            forth = @this.Count > 3 ? @this[3] : default;
            rest = @this.Skip(4).ToList();
        }

        /// <summary>
        /// FirstOrDefault gives the same result as the index check in the other overloads: item 0,
        /// or default. For example, [1,2,3] gives 1, 2, 3, default, default and an empty rest.
        /// </summary>
        public static void Deconstruct<T>(this IList<T> @this, out T first, out T second, out T third, out T forth, out T fifth, out IList<T> rest)
        {
            first = @this.FirstOrDefault();
            second = @this.Count > 1 ? @this[1] : default;
            third = @this.Count > 2 ? @this[2] : default;
            forth = @this.Count > 3 ? @this[3] : default;
            fifth = @this.Count > 4 ? @this[4] : default;
            rest = @this.Skip(5).ToList();
        }
        #endregion

        // ------------------------------------------------------------------
        // Conversions
        // ------------------------------------------------------------------

        public static IList<T> EmptyIfNull<T>(this IList<T> @this) => @this ?? new List<T>();
    }
}
