/*
 * Lets a type read itself from a SpanReader and write itself to a SpanWriter, both passed by ref.
 */
namespace System.Buffers.Binary
{
    public interface IBinaryProjectable
    {
        void ReadFrom(ref SpanReader reader);
        void WriteTo(ref SpanWriter writer);
    }
}
