/*
 * Empty binary payload: reading and writing touch no bytes, and one shared Instance serves all
 * uses.
 */
using System.Buffers.Binary;

namespace Brivimex.Protocol.Dtr
{
    public class VoidData : IBinaryProjectable
    {
        public static readonly VoidData Instance = new VoidData();

        public void ReadFrom(ref SpanReader reader)
        {
        }

        public void WriteTo(ref SpanWriter writer)
        {
        }
    }
}
