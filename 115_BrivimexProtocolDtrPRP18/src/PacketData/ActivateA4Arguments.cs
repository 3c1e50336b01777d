/*
 * Carries the arguments of the ActivateA4 command as a 9-byte record: a PPS flag byte, a UID
 * length byte and a 7-byte UID buffer. ReadFrom and WriteTo move these bytes between the reader or
 * writer and the properties through the Native struct's memory. A null UID stands for length 0.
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
    public class ActivateA4Arguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "use_pps")]
        public bool UsePPS { get; set; }

        [JsonProperty(PropertyName = "uid")]
        [JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
        public byte[] UID { get; set; }

        public unsafe void ReadFrom(ref SpanReader reader)
        {
            // MemoryMarshal.Cast over exactly sizeof(Native) bytes yields one element. natives[0]
            // copies it into a local, so the UID span then points into that copy.
            var span = reader.ReadSpan(sizeof(Native));
            var natives = MemoryMarshal.Cast<byte, Native>(span);
            var native = natives[0];
            UsePPS = native.UsePPS.ToBool();
            UID = native.UIDSize <= 0 ? null : native.UID.Slice(0, native.UIDSize).ToArray();
        }

        public unsafe void WriteTo(ref SpanWriter writer)
        {
            Native native = new Native();
            native.UsePPS = UsePPS.ToByte();
            native.UIDSize = ((UID) is null ? default : (byte)(UID).Length);
            (UID)?.CopyTo(native.UID);
            var bytes = new System.ReadOnlySpan<byte>(Unsafe.AsPointer(ref native), sizeof(Native));
            writer.Write(bytes);
        }

        public unsafe struct Native
        {
            public byte UsePPS;
            public byte UIDSize;
            public unsafe System.Span<byte> UID => new System.Span<byte>(Unsafe.AsPointer(ref _UID[0]), 7);
            private fixed byte _UID[7];
        }
    }
}
