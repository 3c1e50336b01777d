/*
 * A value type wrapping a HashSet<string>. Most set operations (With, Without, Except, the ...With
 * methods and the |, &, ^ operators) copy the set and return a new value, while Add and Remove
 * change the shared set in place. A default value holds no set, and the members guard against
 * that, mostly by returning false, zero, an empty sequence or default. The TEnum overloads turn
 * enum values into strings and pass them on to the string overloads.
 */
using System.Collections;
using System.Collections.Generic;
using System.Json.Serialization;
using System.Linq;
using Newtonsoft.Json;

namespace System
{
    /// <summary>
    /// Newtonsoft.Json reads and writes this type through StringCollectionJsonConverter.
    /// </summary>
    [JsonConverter(typeof(StringCollectionJsonConverter))]
    public readonly struct StringCollection : IReadOnlyCollection<string>, ICollection, IEquatable<StringCollection>,
                                              IEquatable<IEnumerable<string>>
    {
        public static bool operator ==(StringCollection lhs, StringCollection rhs) => lhs.Equals(rhs);
        public static bool operator !=(StringCollection lhs, StringCollection rhs) => !(lhs == rhs);
        /// <summary>
        /// Equality is set equality, so order and duplicates in the sequence do not matter:
        /// {"a","b"} == new[] {"b","a","a"} is true.
        /// </summary>
        public static bool operator ==(StringCollection lhs, IEnumerable<string> rhs) => lhs.Equals(rhs);
        public static bool operator !=(StringCollection lhs, IEnumerable<string> rhs) => !(lhs == rhs);
        /// <summary>
        /// The operators are shorthand for Or, And and Xor, which work on a copy of the left set,
        /// so neither operand is modified.
        /// </summary>
        public static StringCollection operator |(StringCollection lhs, string rhs) => lhs.Or(rhs);
        public static StringCollection operator |(StringCollection lhs, IEnumerable<string> rhs) => lhs.Or(rhs);
        public static StringCollection operator &(StringCollection lhs, string rhs) => lhs.And(rhs);
        public static StringCollection operator &(StringCollection lhs, IEnumerable<string> rhs) => lhs.And(rhs);
        public static StringCollection operator ^(StringCollection lhs, string rhs) => lhs.Xor(rhs);
        public static StringCollection operator ^(StringCollection lhs, IEnumerable<string> rhs) => lhs.Xor(rhs);
        /// <summary>
        /// A string converts to a one-element set; a null string gives a set holding null, since
        /// HashSet accepts null.
        /// </summary>
        public static implicit operator StringCollection(string value) => new StringCollection(value);
        /// <summary>
        /// The cast makes the IEnumerable&lt;string&gt; constructor the only match; left as
        /// string[], the copy constructor would also apply through this very conversion.
        /// </summary>
        public static implicit operator StringCollection(string[] values) => new StringCollection((IEnumerable<string>) values);

        /// <summary>
        /// Null only in default(StringCollection), since every constructor assigns a set. Copies of
        /// one value share this set, so Add or Remove through any copy is seen by all; readonly
        /// fixes the reference, not the contents.
        /// </summary>
        readonly HashSet<string> _inner;

        /// <summary>
        /// new StringCollection() gives an empty set, unlike default(StringCollection), whose set
        /// is null.
        /// </summary>
        public StringCollection()
        {
            _inner = new HashSet<string>();
        }

        public StringCollection(StringCollection other)
        {
            // Copies the set so the new value is independent. A default `other` gives an empty
            // set.
            _inner = other._inner is not null ? new HashSet<string>(other._inner) : new HashSet<string>();
        }

        public StringCollection(string value)
        {
            _inner = new HashSet<string> {value};
        }

        /// <summary>
        /// The input is copied and duplicates collapse; a null sequence makes the HashSet
        /// constructor throw ArgumentNullException.
        /// </summary>
        public StringCollection(IEnumerable<string> values)
        {
            _inner = new HashSet<string>(values);
        }

        /// <summary>
        /// Takes the set as its own without copying; every caller passes a set it has just built,
        /// so no other value shares it.
        /// </summary>
        private StringCollection(HashSet<string> values)
        {
            _inner = values;
        }

        public static StringCollection Create(string value) => new StringCollection(value);
        public static StringCollection Create(IEnumerable<string> values) => new StringCollection(values);
        public static StringCollection Create(params string[] values) => new StringCollection(values);


        /// <summary>
        /// True when both share one set (which includes two default values) or both have sets with
        /// the same members. A default value never equals a value with a set, even an empty one.
        /// </summary>
        public bool Equals(StringCollection other) =>
            ReferenceEquals(_inner, other._inner) ||
            (_inner is not null && other._inner is not null && _inner.SetEquals(other._inner));

        /// <summary>
        /// Only a boxed StringCollection matches; any other IEnumerable&lt;string&gt; passed as
        /// object gives false.
        /// </summary>
        public override bool Equals(object obj) => obj is StringCollection && Equals((StringCollection) obj);
        /// <summary>
        /// For a default value the answer is values.IsEmpty() rather than a set comparison.
        /// </summary>
        public bool Equals(IEnumerable<string> values) => _inner?.SetEquals(values) ?? values.IsEmpty();

        /// <summary>
        /// A default value hashes to 0.
        /// </summary>
        public override int GetHashCode() => _inner?.GetHashCodeStable() ?? 0;

        public int Count => _inner?.Count ?? 0;

        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => null;

        /// <summary>
        /// Copies a snapshot in the set's enumeration order; a default value copies nothing.
        /// </summary>
        void ICollection.CopyTo(Array array, int index) => (_inner?.ToArray() ?? new string[0]).CopyTo(array, index);

        /// <summary>
        /// Adds to a copy, so the original keeps its members; from a default value it starts a
        /// one-element set.
        /// </summary>
        public StringCollection With(string value) => _inner is not null
            ? new StringCollection(new HashSet<string>(_inner) {value})
            : new StringCollection(value);

        /// <summary>
        /// Concatenates and then rebuilds, so duplicates collapse: {"a","b"}.With(new[] {"b","c"})
        /// gives {"a","b","c"}. From a default value the result holds just values.
        /// </summary>
        public StringCollection With(IEnumerable<string> values) =>
            new StringCollection(new HashSet<string>(_inner?.Concat(values) ?? values));

        /// <summary>
        /// Changes the shared set in place and returns HashSet's answer, which is false when the
        /// value was already there; a default value stores nothing and returns false.
        /// </summary>
        public bool Add(string value) => _inner?.Add(value) ?? false;
        /// <summary>
        /// Unlike the other TEnum overloads, Add and Remove convert with ToSerializationString
        /// rather than Enum&lt;TEnum&gt;.UnfoldToStrings.
        /// </summary>
        public bool Add<TEnum>(TEnum value) where TEnum : Enum => _inner?.Add(value.ToSerializationString()) ?? false;
        public bool Remove(string value) => _inner?.Remove(value) ?? false;

        public bool Remove<TEnum>(TEnum value) where TEnum : Enum =>
            _inner?.Remove(value.ToSerializationString()) ?? false;

        public bool Contains(string value) => _inner?.Contains(value) ?? false;

        /// <summary>
        /// True when every given value is present, so an empty sequence gives true for any value
        /// with a set; a default value gives false.
        /// </summary>
        public bool Contains(IEnumerable<string> values) => _inner?.IsSupersetOf(values) ?? false;

        /// <summary>
        /// The copy gains item and Except then drops it, so the result never holds item, whether or
        /// not the set did.
        /// </summary>
        public StringCollection Without(string item) =>
            _inner is not null
                ? new StringCollection(new HashSet<string>(_inner) {item}.Except(new[] {item}))
                : default;

        /// <summary>
        /// LINQ Except yields each remaining member once and a fresh set is built from them;
        /// Except(IEnumerable) gives the same result.
        /// </summary>
        public StringCollection Without(IEnumerable<string> values) =>
            _inner is not null ? new StringCollection(_inner.Except(values)) : default;

        public IEnumerator<string> GetEnumerator() =>
            _inner?.GetEnumerator() ?? Enumerable.Empty<string>().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Unlike HashSet.ExceptWith, this works on a copy and returns it, leaving the current
        /// value unchanged; a default value gives default.
        /// </summary>
        public StringCollection ExceptWith(IEnumerable<string> values)
        {
            if (_inner is null)
                return default;
            var result = new HashSet<string>(_inner);
            result.ExceptWith(values);
            return new StringCollection(result);
        }

        /// <summary>
        /// Keeps only members also in values, on a copy: {"a","b"}.IntersectWith(new[] {"b","c"})
        /// gives {"b"}.
        /// </summary>
        public StringCollection IntersectWith(IEnumerable<string> values)
        {
            if (_inner is null)
                return default;
            var result = new HashSet<string>(_inner);
            result.IntersectWith(values);
            return new StringCollection(result);
        }

        /// <summary>
        /// A default value answers false to this and the four tests below, even IsSubsetOf, where
        /// an empty set would answer true.
        /// </summary>
        public bool IsProperSubsetOf(IEnumerable<string> values) => _inner?.IsProperSubsetOf(values) ?? false;

        public bool IsProperSupersetOf(IEnumerable<string> values) => _inner?.IsProperSupersetOf(values) ?? false;

        public bool IsSubsetOf(IEnumerable<string> values) => _inner?.IsSubsetOf(values) ?? false;

        public bool IsSupersetOf(IEnumerable<string> values) => _inner?.IsSupersetOf(values) ?? false;

        public bool Overlaps(IEnumerable<string> values) => _inner?.Overlaps(values) ?? false;

        /// <summary>
        /// Keeps members found in exactly one of the two: {"a","b"} with {"b","c"} gives {"a","c"}.
        /// A default value gives default.
        /// </summary>
        public StringCollection SymmetricExceptWith(IEnumerable<string> values)
        {
            if (_inner is null)
                return default;
            var result = new HashSet<string>(_inner);
            result.SymmetricExceptWith(values);
            return new StringCollection(result);
        }

        /// <summary>
        /// The one set operation that builds a set from a default value: it returns the given
        /// values on their own.
        /// </summary>
        public StringCollection UnionWith(IEnumerable<string> values)
        {
            if (_inner is null)
                return new StringCollection(values);
            var result = new HashSet<string>(_inner);
            result.UnionWith(values);
            return new StringCollection(result);
        }

        /// <summary>
        /// Or, And and Xor are what the |, &amp; and ^ operators call; the string forms wrap the
        /// value with ToEnumerable.
        /// </summary>
        public StringCollection Or(string value) => Or(value.ToEnumerable());

        public StringCollection Or(IEnumerable<string> values) => UnionWith(values);

        public StringCollection And(string value) => And(value.ToEnumerable());

        public StringCollection And(IEnumerable<string> values) => IntersectWith(values);

        public StringCollection Xor(string value) => Xor(value.ToEnumerable());

        public StringCollection Xor(IEnumerable<string> values) => SymmetricExceptWith(values);

        public StringCollection Except(string value) => Except(value.ToEnumerable());

        public StringCollection Except(IEnumerable<string> values) =>
            _inner is not null ? new StringCollection(_inner.Except(values)) : default;

        public static StringCollection Create<TEnum>(TEnum value) where TEnum : Enum => Create(value.ToEnumerable());
        /// <summary>
        /// Each enum value is turned into strings by Enum&lt;TEnum&gt;.UnfoldToStrings before the
        /// set is built.
        /// </summary>
        public static StringCollection Create<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum =>
            new StringCollection(Enum<TEnum>.UnfoldToStrings(values));

        /// <summary>
        /// Each TEnum overload from here on converts its values to strings and calls the string
        /// overload of the same name, so the rules above still apply.
        /// </summary>
        public StringCollection With<TEnum>(TEnum value) where TEnum : Enum => With(Enum<TEnum>.UnfoldToStrings(value.ToEnumerable()));
        public StringCollection With<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => With(Enum<TEnum>.UnfoldToStrings(values));
        public bool Contains<TEnum>(TEnum value) where TEnum : Enum => Contains(Enum<TEnum>.UnfoldToStrings(value.ToEnumerable()));
        public bool Contains<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => Contains(Enum<TEnum>.UnfoldToStrings(values));
        public StringCollection Without<TEnum>(TEnum value) where TEnum : Enum => Without(Enum<TEnum>.UnfoldToStrings(value.ToEnumerable()));
        public StringCollection Without<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => Without(Enum<TEnum>.UnfoldToStrings(values));
        public StringCollection ExceptWith<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => ExceptWith(Enum<TEnum>.UnfoldToStrings(values));
        public StringCollection IntersectWith<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => IntersectWith(Enum<TEnum>.UnfoldToStrings(values));
        public bool IsProperSubsetOf<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => IsProperSubsetOf(Enum<TEnum>.UnfoldToStrings(values));
        public bool IsProperSupersetOf<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => IsProperSupersetOf(Enum<TEnum>.UnfoldToStrings(values));
        public bool IsSubsetOf<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => IsSubsetOf(Enum<TEnum>.UnfoldToStrings(values));
        public bool IsSupersetOf<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => IsSupersetOf(Enum<TEnum>.UnfoldToStrings(values));
        public bool Overlaps<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => Overlaps(Enum<TEnum>.UnfoldToStrings(values));
        public StringCollection SymmetricExceptWith<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => SymmetricExceptWith(Enum<TEnum>.UnfoldToStrings(values));
        public StringCollection UnionWith<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => UnionWith(Enum<TEnum>.UnfoldToStrings(values));
        public StringCollection Or<TEnum>(TEnum value) where TEnum : Enum => Or(value.ToEnumerable());
        public StringCollection Or<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => Or(Enum<TEnum>.UnfoldToStrings(values));
        public StringCollection And<TEnum>(TEnum value) where TEnum : Enum => And(value.ToEnumerable());
        public StringCollection And<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => And(Enum<TEnum>.UnfoldToStrings(values));
        public StringCollection Xor<TEnum>(TEnum value) where TEnum : Enum => Xor(value.ToEnumerable());
        public StringCollection Xor<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => Xor(Enum<TEnum>.UnfoldToStrings(values));
        public StringCollection Except<TEnum>(TEnum value) where TEnum : Enum => Except(value.ToEnumerable());
        public StringCollection Except<TEnum>(IEnumerable<TEnum> values) where TEnum : Enum => Except(Enum<TEnum>.UnfoldToStrings(values));
    }
}
