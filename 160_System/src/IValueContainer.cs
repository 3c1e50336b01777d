/*
 * Untyped view of a value, with a presence flag and its runtime Type.
 */
namespace System
{
    public interface IValueContainer
    {
        bool HasValue { get; }

        object Value { get; }

        Type ValueType { get; }
    }
}
