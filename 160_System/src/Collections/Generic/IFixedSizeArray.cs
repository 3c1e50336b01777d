/*
 * Read-only list with span access and equality against other fixed-size arrays.
 */
namespace System.Collections.Generic
{
    public interface IFixedSizeArray<T> : IReadOnlyList<T>, IEquatable<IFixedSizeArray<T>>
    {
        ReadOnlySpan<T> AsSpan();
    }
}
