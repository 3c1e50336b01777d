/*
 * Decodes and encodes the ActivateA4Ex reply, the largest record here. It holds the PPS flag, the
 * UID length and 7-byte UID, then ATQA, SAK, MCA and the single-byte fields ATS, CIDEN, CID, FSDI
 * and FSCI. Each field is copied one to one between the properties and the Native struct. That
 * struct's raw memory is exactly what ReadFrom consumes and WriteTo produces, so its field order
 * is the wire order.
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
    [Name(CommandType.ActivateA4Ex)]
    public class ActivateA4ExResponse : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "use_pps")]
        public bool UsePPS { get; set; }

        [JsonProperty(PropertyName = "uid")]
        [JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
        public byte[] UID { get; set; }

        [JsonProperty(PropertyName = "atqa")]
        public ushort ATQA { get; set; }

        [JsonProperty(PropertyName = "sak")]
        public byte SAK { get; set; }

        [JsonProperty(PropertyName = "mca")]
        public byte MCA { get; set; }

        [JsonProperty(PropertyName = "ats")]
        public byte ATS { get; set; }

        [JsonProperty(PropertyName = "ciden")]
        public byte CIDEN { get; set; }

        [JsonProperty(PropertyName = "cid")]
        public byte CID { get; set; }

        [JsonProperty(PropertyName = "fsdi")]
        public byte FSDI { get; set; }

        [JsonProperty(PropertyName = "fsci")]
        public byte FSCI { get; set; }

        public unsafe void ReadFrom(ref SpanReader reader)
        {
            // Under sequential layout the 9 bytes before ATQA are followed by one padding byte, so
            // ATQA sits at offset 10. A trailing pad rounds the record to 20 bytes, so reordering
            // fields changes both size and offsets.
            var span = reader.ReadSpan(sizeof(Native));
            var natives = MemoryMarshal.Cast<byte, Native>(span);
            var native = natives[0];
            UsePPS = native.UsePPS.ToBool();
            UID = native.UIDSize <= 0 ? null : native.UID.Slice(0, native.UIDSize).ToArray();
            // ATQA is taken in the host's byte order, since the bytes are reinterpreted directly
            // rather than decoded with BinaryPrimitives.
            ATQA = native.ATQA;
            SAK = native.SAK;
            MCA = native.MCA;
            ATS = native.ATS;
            CIDEN = native.CIDEN;
            CID = native.CID;
            FSDI = native.FSDI;
            FSCI = native.FSCI;
        }

        public unsafe void WriteTo(ref SpanWriter writer)
        {
            Native native = new Native();
            native.UsePPS = UsePPS.ToByte();
            // Any UID above 7 bytes makes the following CopyTo throw, so nothing is written for
            // it.
            native.UIDSize = ((UID) is null ? default : (byte)(UID).Length);
            (UID)?.CopyTo(native.UID);
            native.ATQA = ATQA;
            native.SAK = SAK;
            native.MCA = MCA;
            native.ATS = ATS;
            native.CIDEN = CIDEN;
            native.CID = CID;
            native.FSDI = FSDI;
            native.FSCI = FSCI;
            var bytes = new System.ReadOnlySpan<byte>(Unsafe.AsPointer(ref native), sizeof(Native));
            writer.Write(bytes);
        }

        public unsafe struct Native
        {
            public byte UsePPS;
            public byte UIDSize;
            public unsafe System.Span<byte> UID => new System.Span<byte>(Unsafe.AsPointer(ref _UID[0]), 7);
            private fixed byte _UID[7];
            public ushort ATQA;
            public byte SAK;
            public byte MCA;
            public byte ATS;
            public byte CIDEN;
            public byte CID;
            public byte FSDI;
            public byte FSCI;
        }
    }
}
