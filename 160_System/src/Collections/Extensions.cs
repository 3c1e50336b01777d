/*
 * Extension and comparer helpers for sequences, dictionaries and fixed-length arrays. The
 * emptiness checks all rest on IsEmpty, which pulls at most one element. The equality comparers
 * treat two nulls or one shared reference as equal and a single null as unequal, and only then
 * compare contents. The fixed-size arrays read their length from a new instance of the
 * size-constraint type, and the parameterless generic one uses that length to cut off the endless
 * Generate stream.
 */
using System;
using System.Collections;
using System.Linq;
using System.System;
using System.System.Collections.Generic;
using GenericCollections = System.Collections.Generic;

namespace System.Collections
{
    public static class Xtensions
    {
        /////////////////////////////////////////////////////////////
        //
        // IsEmpty
        //
        public static bool IsEmpty(this IEnumerable @this)
        {
            // Only the first element is requested, so a lazy source runs up to its first item.
            var enumerator = @this.GetEnumerator();
            // A non-generic enumerator need not implement IDisposable; the as-cast then gives
            // null, and a using over null disposes nothing.
            using (enumerator as IDisposable)
                return enumerator.MoveNext().IsFalse();
        }
        
        public static bool IsNotEmpty(this IEnumerable @this)
        {
            return @this.IsEmpty().IsFalse();
        }

        public static bool IsNullOrEmpty(this IEnumerable @this)
        {
            // The null test runs first and short-circuits, so IsEmpty is never called on a null
            // source.
            return @this.IsNull() || @this.IsEmpty();
        }

        public static bool IsNotNullOrEmpty(this IEnumerable @this)
        {
            return @this.IsNullOrEmpty().IsFalse();
        }
    }
}

namespace System.Collections.Generic
{
    /// <summary>
    /// Compares dictionaries by content: the same key set, and for each key values that the value
    /// comparer calls equal. Insertion order plays no part, so {a:1, b:2} equals {b:2, a:1}.
    /// </summary>
    public class DictionaryEqualityComparer<TKey, TValue> : IEqualityComparer<Dictionary<TKey, TValue>>
    {
        public DictionaryEqualityComparer(IEqualityComparer<TValue> valueComparer = null)
        {
            _valueComparer = valueComparer ?? EqualityComparer<TValue>.Default;
        }

        public bool Equals(Dictionary<TKey, TValue> lhs, Dictionary<TKey, TValue> rhs)
        {
            // The same reference, including two nulls, is equal; past this point exactly one null
            // means unequal.
            if(   lhs == rhs ) return true;
            if(  lhs.IsNull()
              || rhs.IsNull() ) return false;
            // A cheap count test comes before any key set is built, and two empty dictionaries are
            // equal without further work.
            if( lhs.Count != rhs.Count ) return false;
            if( lhs.Count is 0 ) return true;
            // Key sets are compared through a HashSet under the default key comparer before any
            // value is looked up in rhs.
            if( new HashSet<TKey>(lhs.Keys).SetEquals(rhs.Keys).IsFalse() )
                return false;
            foreach( var pair in lhs )
                if( _valueComparer.Equals(pair.Value, rhs[pair.Key]).IsFalse() )
                    return false;
            return true;
        }

        /// <summary>
        /// Combines the count and the default-comparer key hashes regardless of order, so
        /// dictionaries Equals calls equal get the same hash.
        /// </summary>
        public int GetHashCode(Dictionary<TKey, TValue> obj)
            => obj is null ? 0 : obj.Keys.Aggregate(obj.Count, (hash, key) => unchecked(hash + EqualityComparer<TKey>.Default.GetHashCode(key)));

        private readonly IEqualityComparer<TValue> _valueComparer;
    }

    public static class EnumerableEqualityComparer
    {
        public static bool Equals<T>(IEnumerable<T> lhs, IEnumerable<T> rhs)
        {
            return new EnumerableEqualityComparer<T>().Equals(lhs, rhs);
        }
    }
    
    public class EnumerableEqualityComparer<T> : IEqualityComparer<IEnumerable<T>>
    {
        public bool Equals(IEnumerable<T> lhs, IEnumerable<T> rhs)
        {
            // Equal when both are the same reference, or both are non-null and hold equal elements
            // in the same order under the default element comparer.
            return lhs == rhs || lhs != null && rhs != null && lhs.SequenceEqual(rhs);
        }

        public int GetHashCode(IEnumerable<T> @object)
        {
            return @object?.GetHashCodeStable() ?? 0;
        }
    }

    /// <remarks>behaves indefinitely if passed condition in-upfront evaluates to TRUE</remarks>
    public static class Enumerator
    {
        /// <summary>
        /// Yields results lazily and without end. A result failing moveNextCondition is dropped and
        /// the generator is called again, and with no condition every result is yielded, so callers
        /// must bound the stream, for example with Take.
        /// </summary>
        public static IEnumerable<T> Generate<T>(Func<T> generator,
                                                 Func<T, bool> moveNextCondition = null)
        {
            while(true)
            {
                var result = generator();
                if( moveNextCondition?.Invoke(result) ?? true )
                    yield return result;
            }
        }

        public static bool SequenceEqual<T>(IEnumerable<T> lhs,
                                            IEnumerable<T> rhs,
                                            IEqualityComparer<T> comparer = null)
        {
            if( lhs == rhs )
                return true;
            if( lhs.IsNull() || rhs.IsNull() )
                return false;
            return lhs.SequenceEqual(rhs, comparer);
        }
    }

    /// <summary>
    /// Immutable array whose length comes from TSizeExactConstraint; for a SizeExact of 3, the
    /// parameterless constructor holds three separate new T() instances.
    /// </summary>
    public class FixedSizeImmutableArray<T, TSizeExactConstraint> : IFixedSizeArray<T>, IEquatable<IFixedSizeArray<T>>
        where T : new() 
        where TSizeExactConstraint : ISizeExactConstraint, new()
    {
        public FixedSizeImmutableArray()
        {
            // Count is set by its property initializer before this body runs, so Take(this.Count)
            // already sees the final length and ends the otherwise endless stream.
            _inner = Enumerator.Generate(() => new T())
                               .Take(this.Count)
                               .ToArray();
        }

        /// <summary>
        /// Copies the other array's elements into a new array, so the two never share storage.
        /// </summary>
        public FixedSizeImmutableArray(FixedSizeImmutableArray<T, TSizeExactConstraint> other) => _inner = other._inner.ToArray();

        public FixedSizeImmutableArray(IEnumerable<T> items) => _inner = items.TakeOrDefault(this.Count)
                                                                              .ToArray();

        public static int SizeExact => new TSizeExactConstraint().SizeExact;

        public IEnumerator<T> GetEnumerator()
        {
            return ((IEnumerable<T>)_inner).GetEnumerator();
        }

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int Count { get; } = new TSizeExactConstraint().SizeExact;
        public T this[int index] => _inner[index];
        
        public bool Equals(IFixedSizeArray<T> other)
        {
            if( other is null )
                return false;
            if( Count != other.Count )
                return false;
            return _inner.SequenceEqual(other);
        }
        
        public ReadOnlySpan<T> AsSpan() => _inner.AsSpan();
        
        private readonly T[] _inner;
    }

    /// <summary>
    /// Byte-specialized counterpart whose storage starts as a zero-filled array of the constrained
    /// size; the other constructors only copy bytes into it.
    /// </summary>
    public class FixedSizeImmutableByteArray<TSizeExactConstraint> : IFixedSizeArray<byte>, IEquatable<IFixedSizeArray<byte>>
        where TSizeExactConstraint : ISizeExactConstraint, new()
    {
        public FixedSizeImmutableByteArray() => _inner = new Byte[this.Count];

        public FixedSizeImmutableByteArray(FixedSizeImmutableByteArray<TSizeExactConstraint> other) => _inner = other._inner.ToArray();

        public FixedSizeImmutableByteArray(string hexValue) : this()
        {
            var data = hexValue.HexToByteArray();
            // The hex text must decode to exactly Size bytes; with a Size of 32 that means 64 hex
            // characters, and any other length throws.
            if( data.Length != Size )
                throw new ArgumentOutOfRangeException($"{nameof(hexValue)} must be exactly {Size * 2} hex characters long");

            var dataSpan = data.AsSpan();
            dataSpan = dataSpan.Slice(0, Math.Min(dataSpan.Length, _inner.Length));
            dataSpan.CopyTo(_inner);
        }

        /// <summary>
        /// Copies at most Count bytes. A longer span is cut at Count, and a shorter one leaves the
        /// remaining bytes zero, so with a Count of 4 an input of {1, 2} gives {1, 2, 0, 0}.
        /// </summary>
        public FixedSizeImmutableByteArray(ReadOnlySpan<Byte> value) : this()
        {
            value.Slice(0, Math.Min(value.Length, _inner.Length))
                 .CopyTo(_inner);
        }

        public static int Size { get; } = new TSizeExactConstraint().SizeExact;
        public int Count { get; } = new TSizeExactConstraint().SizeExact;
        public Byte this[int index] => _inner[index];
        
        public IEnumerator<Byte> GetEnumerator()
        {
            return ((IEnumerable<byte>)_inner).GetEnumerator();
        }

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        
        public bool Equals(IFixedSizeArray<byte> other)
        {
            if( other is null )
                return false;
            if( Count != other.Count )
                return false;
            return _inner.SequenceEqual(other);
        }

        /// <summary>
        /// Equal when the bytes are, as Equals(IFixedSizeArray) says; the hash is the bytes' stable hash.
        /// </summary>
        public override bool Equals(object obj) => obj is IFixedSizeArray<byte> other && Equals(other);

        public override int GetHashCode() => HashCodeStable.GetHashCode(_inner);
        
        public ReadOnlySpan<Byte> AsSpan()
        {
            return _inner.AsSpan();
        }
                
        public override string ToString() => _inner.ToHexString();
        
        public static implicit operator ReadOnlySpan<byte>(FixedSizeImmutableByteArray<TSizeExactConstraint> value) => value.AsSpan();

        /// <summary>
        /// The conversion goes through ToArray, so the caller gets a copy and the stored bytes stay
        /// unchanged.
        /// </summary>
        public static implicit operator Byte[](FixedSizeImmutableByteArray<TSizeExactConstraint> value) => value.ToArray();

        public Byte[] ToArray() => _inner.ToArray();

        private readonly Byte[] _inner;
    }
    
}
