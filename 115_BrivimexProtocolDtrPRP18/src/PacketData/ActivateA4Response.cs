/*
 * Decodes and encodes the ActivateA4 reply as a 16-byte record of single bytes: the PPS flag, UID
 * length, 7-byte UID, then SAK, MCA, ATS, CIDEN, CID, FSDI and FSCI. It matches the ActivateA4Ex
 * reply except that ATQA is absent, which also removes the padding, so each field sits at the next
 * byte offset. ReadFrom and WriteTo copy each field between the properties and the Native struct,
 * and move the struct's raw bytes through the reader or writer.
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
    [Name(CommandType.ActivateA4)]
    public class ActivateA4Response : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "use_pps")]
        public bool UsePPS { get; set; }

        [JsonProperty(PropertyName = "uid")]
        [JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
        public byte[] UID { get; set; }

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
            // The number of bytes taken comes from sizeof(Native). Adding, removing or resizing a
            // field in Native therefore changes how much of the packet this consumes and produces.
            var span = reader.ReadSpan(sizeof(Native));
            var natives = MemoryMarshal.Cast<byte, Native>(span);
            var native = natives[0];
            UsePPS = native.UsePPS.ToBool();
            // A UIDSize of 0 produces null. A UIDSize of 1 to 7 produces an array of that many
            // bytes from the front of the buffer, and the remaining buffer bytes are ignored.
            UID = native.UIDSize <= 0 ? null : native.UID.Slice(0, native.UIDSize).ToArray();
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
            // Native starts zeroed, so a null UID writes length 0 and seven zero bytes.
            Native native = new Native();
            native.UsePPS = UsePPS.ToByte();
            native.UIDSize = ((UID) is null ? default : (byte)(UID).Length);
            (UID)?.CopyTo(native.UID);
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
