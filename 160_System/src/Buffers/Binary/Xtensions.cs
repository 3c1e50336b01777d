/*
 * Extension-method forms of BinaryProjectable: WriteTo and ToArray forward to it, and ProjectAs
 * passes a byte[] or Span<byte> on to the ReadOnlySpan overload, which reads a new T with native
 * endianness.
 */
using System.Runtime.CompilerServices;

namespace System.Buffers.Binary
{
    public static class Xtensions
    {
        public static Span<byte> WriteTo<T>(this T @this, Span<byte> buffer) where T : IBinaryProjectable => BinaryProjectable.WriteTo(@this, buffer);

        public static byte[] ToArray<T>(this T @this, int bufferSize = 1024) where T : IBinaryProjectable => BinaryProjectable.ToArray(@this, bufferSize);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T ProjectAs<T>(this byte[] @this) where T : IBinaryProjectable, new() => ProjectAs<T>(@this.AsSpan());

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T ProjectAs<T>(this Span<byte> @this) where T: IBinaryProjectable, new() => ProjectAs<T>((ReadOnlySpan<byte>)@this);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T ProjectAs<T>(this ReadOnlySpan<byte> @this) where T : IBinaryProjectable, new()
        {
            BinaryProjectable.ReadFrom<T>(@this, out var result);
            return result;
        }
    }
}
