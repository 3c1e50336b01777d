/*
 * Exposes filter values as a sequence; out T allows covariant assignment.
 */
using System.Collections.Generic;

namespace Brivimex.Filter;

public interface IFilterElement<out T>
{
    IEnumerable<T> Values { get; }
}
