/*
 * Pairs a filter name with its values; covariant in T like IFilterElement.
 */
using System.Collections.Generic;

namespace Brivimex.Filter;

public interface IFilterElementNamed<out T>
{
    string Name { get; }

    IEnumerable<T> Values { get; }
}
