/*
 * Adapters that forward ordering and equality to delegates, plus a comparer that reverses another
 * comparer's order.
 */
using System;
using System.System;
using System.Collections.Generic;

namespace System.System.Collections.Generic
{
    public class DelegateComparer<T> : IComparer<T>
    {
        public DelegateComparer(Func<T, T, int> comparer) => _comparer = comparer;

        public int Compare(T lhs, T rhs) => _comparer(lhs, rhs);

        private readonly Func<T, T, int> _comparer;
    }

    public class DelegateEqualityComparer<T> : IEqualityComparer<T>
    {
        public DelegateEqualityComparer(Func<T, T, bool> comparer) => _comparer = comparer;

        public bool Equals(T lhs, T rhs) => _comparer(lhs, rhs);

        /// <summary>
        /// A constant hash puts every item into one bucket, so hash-based callers decide equality
        /// through the delegate alone.
        /// </summary>
        public int GetHashCode(T obj) => 0; // nullified on purpose

        private readonly Func<T, T, bool> _comparer;
    }

    public class DelegateIdentityEqualityComparer<T, TIdentity> : IEqualityComparer<T>
    {
        public DelegateIdentityEqualityComparer(Func<T, TIdentity> identitySelector) => _identitySelector = identitySelector;

        public bool Equals(T lhs, T rhs) => EqualityComparer<TIdentity>.Default.Equals(_identitySelector(lhs), _identitySelector(rhs));

        /// <summary>
        /// Hashes the selected identity, which matches Equals, since Equals compares identities by
        /// their default equality.
        /// </summary>
        public int GetHashCode(T obj) => _identitySelector(obj).GetHashCode();

        private readonly Func<T, TIdentity> _identitySelector;
    }

    public class InvertedComparer<T> : IComparer<T>
    {
        public static IComparer<T> Default { get; } = new InvertedComparer<T>(Comparer<T>.Default);

        public InvertedComparer(IComparer<T> comparer) => _comparer = comparer;

        /// <summary>
        /// Negating reverses the order: the default comparer gives -1 for Compare(1, 2), so this
        /// gives 1 and places 2 first.
        /// </summary>
        public int Compare(T lhs, T rhs) => _comparer.Compare(lhs, rhs) * -1;

        private readonly IComparer<T> _comparer;
    }
}
