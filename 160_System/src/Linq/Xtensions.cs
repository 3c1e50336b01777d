/*
 * Turns comparison delegates into IEqualityComparer and IComparer objects and passes them to the
 * matching LINQ operators, so a lambda can stand where LINQ expects a comparer object.
 */
using System;
using System.System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Linq
{
    public static class Xtensions
    {
        public static IEqualityComparer<T> AsIEqualityComparer<T>(this Func<T, T, bool> @this)
        {
            return new global::System.System.Collections.Generic.DelegateEqualityComparer<T>(@this);
        }

        public static IEqualityComparer<TSource> AsIEqualityComparer<TSource, TIdentity>(this Func<TSource, TIdentity> @this)
        {
            return new global::System.System.Collections.Generic.DelegateIdentityEqualityComparer<TSource, TIdentity>(@this);
        }

        public static IComparer<T> AsIComparer<T>(this Func<T, T, int> @this)
        {
            return new global::System.System.Collections.Generic.DelegateComparer<T>(@this);
        }
        
        #region Handy Wrappers

        public static IEnumerable<T> DistinctBy<T>(this IEnumerable<T> @this, Func<T, T, bool> comparer)
        {
            // The pairwise comparer hashes every item to 0, so Distinct checks each item against
            // the kept ones through the delegate.
            return @this.Distinct(comparer.AsIEqualityComparer());
        }

        public static IEnumerable<T> Union<T, TIdentity>(this IEnumerable<T> @this, IEnumerable<T> other, Func<T, TIdentity> identitySelector)
        {
            // Items are compared and hashed by the identity the selector returns, so Union keeps
            // the first item for each identity.
            return @this.Union(other, identitySelector.AsIEqualityComparer());
        }

        public static IEnumerable<T> Union<T>(this IEnumerable<T> @this, IEnumerable<T> other, Func<T, T, bool> comparer)
        {
            return @this.Union(other, comparer.AsIEqualityComparer());
        }

        public static IOrderedEnumerable<T> OrderBy<T, TKey>(this IEnumerable<T> @this, Func<T, TKey> keySelector, Func<TKey, TKey, int> comparer)
        {
            // The delegate compares keys, not items: it receives the values keySelector returns.
            return @this.OrderBy(keySelector, comparer.AsIComparer());
        }

        public static IOrderedEnumerable<T> OrderByDescending<T, TKey>(this IEnumerable<T> @this, Func<T, TKey> keySelector, Func<TKey, TKey, int> comparer)
        {
            return @this.OrderByDescending(keySelector, comparer.AsIComparer());
        }

        #endregion
    }
}
