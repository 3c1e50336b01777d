/*
 * A null pagination returns the sequence untouched; otherwise Skip and then Take apply lazily.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivimex
{
    public static partial class Xtensions
    {
        public static IEnumerable<T> WithPagination<T>(this IEnumerable<T> @this, Pagination pagination) => pagination.IsNull() ? @this : @this.Skip(pagination.Skip).Take(pagination.Limit);
    }
}
