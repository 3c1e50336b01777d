using System;
using System.Collections.Generic;

namespace System
{
	public static class OptionalValue
    {
		/// <summary>
		/// An undefined value sorts below any defined one, so for example undefined compared with 5
		/// gives -1.
		/// </summary>
		public static int Compare<T>(OptionalValue<T> lhs, OptionalValue<T> rhs) => lhs.HasValue
			? rhs.HasValue
				? Comparer<T>.Default.Compare(lhs.Value, rhs.Value) // Both define value
				: 1 // LHS is greater because it has value
			: rhs.HasValue
				? -1 // LHS is less because RHS has value 
				: 0; // Both don't define value

		/// <summary>
		/// Two undefined values are equal; a defined and an undefined value never are.
		/// </summary>
		public static bool Equals<T>(OptionalValue<T> lhs, OptionalValue<T> rhs) =>
			lhs.HasValue
				? rhs.HasValue && EqualityComparer<T>.Default.Equals(lhs.Value, rhs.Value) // Determined by default equality of values
			    : rhs.HasValue.IsFalse();
	}
}
