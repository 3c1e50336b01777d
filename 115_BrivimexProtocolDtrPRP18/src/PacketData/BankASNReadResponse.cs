/*
 * Uses the same scheme as the hashed variant, but for the BankASNRead reply, whose code is 8
 * bytes. ReadFrom always yields an 8-element array, and WriteTo emits exactly 8 bytes.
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
    [Name(CommandType.BankASNRead)]
    public class BankASNReadResponse : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "code")]
        [JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
        public byte[] Code { get; set; }

        public unsafe void ReadFrom(ref SpanReader reader)
        {
            var span = reader.ReadSpan(sizeof(Native));
            var natives = MemoryMarshal.Cast<byte, Native>(span);
            var native = natives[0];
            Code = native.Code.ToArray();
        }

        public unsafe void WriteTo(ref SpanWriter writer)
        {
            // A 5-byte Code, for example, is written as those 5 bytes followed by 3 zeros and
            // reads back as an 8-byte array. A Code of more than 8 bytes throws in the CopyTo.
            Native native = new Native();
            (Code)?.CopyTo(native.Code);
            var bytes = new System.ReadOnlySpan<byte>(Unsafe.AsPointer(ref native), sizeof(Native));
            writer.Write(bytes);
        }

        public unsafe struct Native
        {
            public const int CodeSize = 8;
            public unsafe System.Span<byte> Code => new System.Span<byte>(Unsafe.AsPointer(ref _Code[0]), CodeSize);
            private fixed byte _Code[CodeSize];
        }
    }
}
