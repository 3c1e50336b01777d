/*
 * Converts a fixed 10-byte record of size byte, 7-byte UID buffer, SAK and MCA to and from
 * properties. ReadFrom reinterprets exactly sizeof(Native) bytes read from the reader, and WriteTo
 * fills a zeroed Native and writes its raw bytes. Unlike the Ex variant there is no ATQA, and SAK
 * is exposed as SAKFlags so JSON shows named flags.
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
    [Name(CommandType.ActivateA3)]
    public class ActivateA3Response : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "uid")]
        [JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
        public byte[] UID { get; set; }

        [JsonProperty(PropertyName = "sak")]
        [JsonConverter(typeof(EnumFlagsJsonConverter<SAKFlags>))]
        public SAKFlags SAK { get; set; }

        [JsonProperty(PropertyName = "mca")]
        public byte MCA { get; set; }

        public unsafe void ReadFrom(ref SpanReader reader)
        {
            var span = reader.ReadSpan(sizeof(Native));
            var natives = MemoryMarshal.Cast<byte, Native>(span);
            var native = natives[0];
            UID = native.UIDSize <= 0 ? null : native.UID.Slice(0, native.UIDSize).ToArray();
            // The byte is cast without any check, so bits with no SAKFlags name are kept as they
            // are.
            SAK = (SAKFlags)native.SAK;
            MCA = native.MCA;
        }

        public unsafe void WriteTo(ref SpanWriter writer)
        {
            Native native = new Native();
            // UIDSize is set before the copy below, and a UID longer than 7 bytes makes that
            // CopyTo throw. A 4-byte UID gives UIDSize 4 and leaves the last 3 buffer bytes zero.
            native.UIDSize = ((UID) is null ? default : (byte)(UID).Length);
            (UID)?.CopyTo(native.UID);
            native.SAK = SAK.ToByte();
            native.MCA = MCA;
            var bytes = new System.ReadOnlySpan<byte>(Unsafe.AsPointer(ref native), sizeof(Native));
            writer.Write(bytes);
        }

        public unsafe struct Native
        {
            public byte UIDSize;
            public unsafe System.Span<byte> UID => new System.Span<byte>(Unsafe.AsPointer(ref _UID[0]), 7);
            private fixed byte _UID[7];
            public byte SAK;
            public byte MCA;
        }
    }
}
