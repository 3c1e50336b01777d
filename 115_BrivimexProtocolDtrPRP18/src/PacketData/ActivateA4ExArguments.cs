/*
 * Uses the same 9-byte layout and conversion as the ActivateA4 arguments, tagged with the
 * ActivateA4Ex command, which ActivateA4ExResponse also uses. Here UsePPS and UID are public
 * fields rather than properties; Json.NET still serialises them through their JsonProperty
 * attributes.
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
    public class ActivateA4ExArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "use_pps")]
        public bool UsePPS;

        [JsonProperty(PropertyName = "uid")]
        [JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
        public byte[] UID;

        public unsafe void ReadFrom(ref SpanReader reader)
        {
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
            // The span covers all sizeof(Native) bytes of the local struct, including the UID
            // buffer bytes beyond UIDSize, which stay zero from the zeroed Native.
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
