/*
 * Converts IBinaryProjectable values to and from bytes. Reads create a new T and let it fill
 * itself from a SpanReader, and writes give the value a SpanWriter over the caller's buffer. The
 * span-based entry points use Endianness.Native, while the ref SpanReader overloads keep the
 * caller's reader.
 */
using System.Runtime.CompilerServices;

namespace System.Buffers.Binary
{
    public static class BinaryProjectable
    {
        public static void ReadFrom<T>(ref SpanReader reader, out T value) where T : IBinaryProjectable, new()
        {
            value = new T();
            // The reader is passed by ref, so whatever position it reaches stays visible to the
            // caller.
            value.ReadFrom(ref reader);
        }

        public static T ReadFrom<T>(ref SpanReader reader) where T : IBinaryProjectable, new()
        {
            ReadFrom<T>(ref reader, out var result);
            return result;
        }

        public static void ReadFrom<T>(ReadOnlySpan<byte> span, out T value) where T : IBinaryProjectable, new()
        {
            value = new T();
            var reader = new SpanReader(span, Endianness.Native);
            value.ReadFrom(ref reader);
        }

        public static T ReadFrom<T>(ReadOnlySpan<byte> span) where T : IBinaryProjectable, new()
        {
            ReadFrom<T>(span, out var result);
            return result;
        }

        public static Span<byte> WriteTo<T>(T value, Span<byte> buffer) where T : IBinaryProjectable
        {
            var writer = new SpanWriter(buffer, Endianness.Native);
            value.WriteTo(ref writer);
            // Keeps only the bytes the value wrote: writing 12 bytes into a 1024-byte buffer gives
            // a 12-byte span.
            return buffer.Slice(0, writer.Position);
        }

        public static byte[] ToArray<T>(T value, int bufferSize = 1024) where T : IBinaryProjectable
        {
            // Rent may return an array longer than bufferSize, and the whole array is handed to
            // WriteTo.
            var buffer = ArrayPool<byte>.Shared.Rent(bufferSize);
            try
            {
                var content = WriteTo(value, buffer);
                return content.ToArray();
            }
            finally
            {
                // Runs after the content has been copied out, and the true argument clears the
                // pooled array before it goes back.
                ArrayPool<byte>.Shared.Return(buffer, true);
            }
        }
    }
}
