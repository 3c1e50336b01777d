/*
 * Pairs a current value with its earlier one: the generic class only stores both as read-only
 * properties, and the non-generic Create lets callers skip writing the type argument because it is
 * inferred from the values passed.
 */
using System.Diagnostics.CodeAnalysis;

namespace System
{
    public class ChangedValue<TValue>
    {
        public ChangedValue(TValue current, TValue old)
        {
            var c = current;
            var o = old;

            Current = c;
            Old = o;
        }

        public TValue Current { get; }
        public TValue Old { get; }
    }

    public static class ChangedValue
    {
        public static ChangedValue<TValue> Create<TValue>(TValue current, TValue old) => new ChangedValue<TValue>(current, old);
    }
}
