/*
 * Orders sequences of comparable elements lexicographically: null sorts before any sequence,
 * elements are compared pairwise in step, and the first unequal pair decides the result.
 */
namespace dralaria.driver.snmp.module.api.impl;

internal class ComparerExtension<T> : IComparer<IEnumerable<T>> where T : IComparable<T>
{
    public int Compare(IEnumerable<T>? x, IEnumerable<T>? y)
    {
        if (x == null && y == null)
            return 0;

        if (x == null) return -1;
        if (y == null) return 1;
        
        using var xIterator = x.GetEnumerator();
        using var yIterator = y.GetEnumerator();
        while (true)
        {
            var xMoved = xIterator.MoveNext();
            var yMoved = yIterator.MoveNext();

            if (!xMoved && !yMoved)
                return 0;
            
            // When one sequence ends first, the shorter one sorts first. For example, [1,2]
            // against [1,2,3] returns -1 here.
            if (!xMoved) return -1;
            if (!yMoved) return 1;
                
            var compareResult = xIterator.Current.CompareTo(yIterator.Current);
            if (compareResult != 0)
                return compareResult;
        }
    }
}
