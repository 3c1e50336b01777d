/*
 * Converts one fixed 12-byte record to and from JSON-serialisable properties. ReadFrom takes
 * exactly sizeof(Native) bytes from the reader and reinterprets them as the Native layout. WriteTo
 * builds a zeroed Native from the properties and emits its raw bytes. The UID travels as a length
 * byte plus a 7-byte buffer, so only UIDs of 0 to 7 bytes round-trip.
 */
using Newtonsoft.Json;
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Json.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.ActivateA3Ex)]
    public class ActivateA3ExResponse : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "uid")]
        [JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
        public byte[] UID { get; set; }

        [JsonProperty(PropertyName = "atqa")]
        public ushort ATQA { get; set; }

        [JsonProperty(PropertyName = "sak")]
        public byte SAK { get; set; }

        [JsonProperty(PropertyName = "mca")]
        public byte MCA { get; set; }

        public unsafe void ReadFrom(ref SpanReader reader)
        {
            // Native is laid out sequentially: the size byte, 7 UID bytes, ATQA at offset 8, then
            // SAK and MCA, for 12 bytes in all.
            var span = reader.ReadSpan(sizeof(Native));
            var natives = MemoryMarshal.Cast<byte, Native>(span);
            var native = natives[0];
            // A size byte of 0 yields null rather than an empty array, and a size above 7 makes
            // Slice throw.
            UID = native.UIDSize <= 0 ? null : native.UID.Slice(0, native.UIDSize).ToArray();
            // ATQA is taken in the host's byte order, because the bytes are reinterpreted as they
            // stand.
            ATQA = native.ATQA;
            SAK = native.SAK;
            MCA = native.MCA;
        }

        public unsafe void WriteTo(ref SpanWriter writer)
        {
            Native native = new Native();
            native.UIDSize = ((UID) is null ? default : (byte)(UID).Length);
            (UID)?.CopyTo(native.UID);
            native.ATQA = ATQA;
            native.SAK = SAK;
            native.MCA = MCA;
            var bytes = new System.ReadOnlySpan<byte>(Unsafe.AsPointer(ref native), sizeof(Native));
            writer.Write(bytes);
        }

        public unsafe struct Native
        {
            public byte UIDSize;
            public unsafe System.Span<byte> UID => new System.Span<byte>(Unsafe.AsPointer(ref _UID[0]), 7);
            private fixed byte _UID[7];
            public ushort ATQA;
            public byte SAK;
            public byte MCA;
        }
    }
}
