/*
 * Maps the UID to and from a fixed 8-byte block: one length byte followed by a 7-byte UID buffer.
 * The block is read and written in one piece by reinterpreting the bytes of the Native struct.
 */
using Newtonsoft.Json;
using System.Buffers.Binary;
using System.Json.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    /// <summary>
    /// Request payload with an optional UID of up to 7 bytes, laid out as ActivateA4Arguments
    /// without the PPS flag.
    /// </summary>
    [Name(CommandType.ActivateA3)]
    public class ActivateA3Arguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "uid")]
        [JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
        public byte[] UID { get; set; }

        public unsafe void ReadFrom(ref SpanReader reader)
        {
            var native = MemoryMarshal.Cast<byte, Native>(reader.ReadSpan(sizeof(Native)))[0];
            // A size of 4 copies the first four buffer bytes. A size of 0 gives a null UID, and a
            // size above 7 makes Slice throw.
            UID = native.UIDSize <= 0 ? null : native.UID.Slice(0, native.UIDSize).ToArray();
        }

        public unsafe void WriteTo(ref SpanWriter writer)
        {
            Native native = new Native();
            // A null UID writes size 0 and seven zero bytes. A UID longer than 7 bytes makes
            // CopyTo throw.
            native.UIDSize = UID is null ? default : (byte)UID.Length;
            UID?.CopyTo(native.UID);
            writer.Write(new System.ReadOnlySpan<byte>(Unsafe.AsPointer(ref native), sizeof(Native)));
        }

        public unsafe struct Native
        {
            public byte UIDSize;
            /// <summary>
            /// The span points into this struct's own fixed buffer, so it is valid only while that
            /// struct instance is.
            /// </summary>
            public unsafe System.Span<byte> UID => new System.Span<byte>(Unsafe.AsPointer(ref _UID[0]), 7);
            private fixed byte _UID[7];
        }
    }
}
