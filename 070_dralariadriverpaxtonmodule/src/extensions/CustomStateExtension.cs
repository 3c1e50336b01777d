/*
 * Compares IState values field by field, and IState sequences without regard to order by matching
 * them on Uid, so callers can tell whether a set of states has really changed.
 */
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.paxton.module.extensions;

public static class CustomStateExtension
{

    /// <summary>
    /// Two nulls count as equal and one null as unequal; otherwise all eight listed fields must
    /// match with ==, so string fields are compared by value.
    /// </summary>
    public static bool IsEqualTo(this IState state1, IState state2)
    {
        if (state1 == null && state2 == null) return true;
        if (state1 == null || state2 == null) return false;

        return state1.Uid == state2.Uid &&
               state1.UnitName == state2.UnitName &&
               state1.State == state2.State &&
               state1.FriendlyName == state2.FriendlyName &&
               state1.IsActive == state2.IsActive &&
               state1.Description == state2.Description &&
               state1.WasOccurred == state2.WasOccurred &&
               state1.Level == state2.Level;
    }

    public static bool IsEqualTo(this IEnumerable<IState> list1, IEnumerable<IState> list2)
    {
        if (list1 == null && list2 == null) return true;
        if (list1 == null || list2 == null) return false;

        // Sorting both lists by Uid makes input order irrelevant, so [A, B] equals [B, A]. OrderBy
        // is stable, so items that share a Uid keep their input order, and the result can depend
        // on that order.
        var sortedList1 = list1.OrderBy(s => s.Uid).ToList();
        var sortedList2 = list2.OrderBy(s => s.Uid).ToList();

        if (sortedList1.Count != sortedList2.Count) return false;

        for (var i = 0; i < sortedList1.Count; i++)
        {
            if (!sortedList1[i].IsEqualTo(sortedList2[i])) return false;
        }

        return true;
    }
}
