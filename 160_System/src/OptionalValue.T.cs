/*
 * An immutable wrapper that tells "no value" apart from any value of T, including null or default.
 * Reading Value, or converting implicitly to T, throws InvalidOperationException when no value is
 * defined. Equality, ordering and hashing treat every undefined value alike. Undefined compares
 * below any defined value. A defined T uses the default equality comparer and the default comparer
 * of T.
 */
using System;

namespace System
{
	public readonly struct OptionalValue<T> :
		IValueContainer,
		IEquatable<OptionalValue<T>>,
		IComparable<OptionalValue<T>>
	{
		public static bool operator ==(OptionalValue<T> lhs, OptionalValue<T> rhs) => lhs.Equals(rhs);
		public static bool operator !=(OptionalValue<T> lhs, OptionalValue<T> rhs) => lhs.Equals(rhs).IsFalse();

		/// <summary>
		/// Against a bare T, an undefined value is never equal. Defined values use T's own Equals
		/// rather than the default comparer.
		/// </summary>
		public static bool operator ==(OptionalValue<T> lhs, T rhs) => lhs.HasValue && lhs.Value.Equals(rhs);
		public static bool operator !=(OptionalValue<T> lhs, T rhs) => lhs.HasValue.IsFalse() || lhs.Value.Equals(rhs).IsFalse();

		/// <summary>
		/// Every T converts to a defined value, null included, so HasValue is true even for a null
		/// reference.
		/// </summary>
		public static implicit operator OptionalValue<T>(T value) => new OptionalValue<T>(value);
		public static implicit operator T(OptionalValue<T> value) => value.Value;

		readonly T _value;

		private OptionalValue(bool hasValue, T value)
		{
			HasValue = hasValue;
			_value = value;
		}

		public OptionalValue(T value)
		{
			HasValue = true;
			_value = value;
		}

		public OptionalValue(OptionalValue<T> other)
		{
			HasValue = other.HasValue;
			_value = other._value;
		}

		/// <summary>
		/// default(OptionalValue&lt;T&gt;) also has HasValue false, so it behaves the same as
		/// Undefined.
		/// </summary>
		public static OptionalValue<T> Undefined => new OptionalValue<T>(false, default(T));

		public bool HasValue { get; }

		public T Value
		{
			get => HasValue
				? _value
				: throw new InvalidOperationException("value is undefined");
		}

		object IValueContainer.Value => Value;
		Type IValueContainer.ValueType => typeof(T);

		public override bool Equals(object obj) => obj is OptionalValue<T> optional && Equals(optional);
		/// <summary>
		/// Equality uses the default equality comparer for T; all undefined values are equal.
		/// </summary>
		public bool Equals(OptionalValue<T> other) => OptionalValue.Equals(this, other);

		public int CompareTo(OptionalValue<T> other) => OptionalValue.Compare(this, other);
		
		/// <summary>
		/// Undefined hashes to 0, matching the rule that all undefined values are equal.
		/// </summary>
		public override int GetHashCode() => HasValue ? Value.GetHashCodeStable() : 0;
	}
}
