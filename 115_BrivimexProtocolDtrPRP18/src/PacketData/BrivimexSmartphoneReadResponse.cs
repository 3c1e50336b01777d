/*
 * Maps the BrivimexSmartphoneRead response between a fixed 8-byte wire field and a byte array that
 * JSON shows as hex. ReadFrom views the next bytes as a Native struct and copies its buffer out.
 * WriteTo builds a Native on the stack, copies Code into it and writes the whole struct, so a
 * successful write emits sizeof(Native) bytes.
 */
using Brivimex.Protocol;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Json.Serialization;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Brivimex.Mifare;
using Newtonsoft.Json;
using System.Linq;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.BrivimexSmartphoneRead)]
    public class BrivimexSmartphoneReadResponse : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "code")]
        [JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
        public byte[] Code { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            unsafe
            {
                // sizeof(Native) equals the 8-byte fixed buffer, so exactly 8 bytes are consumed,
                // and ToArray gives a new array apart from the reader's memory.
                var item = MemoryMarshal.Cast<byte, Native>(reader.ReadSpan(sizeof(Native)))[0];
                Code     = item.Code.ToArray();
            }
        }

        public void WriteTo(ref SpanWriter writer)
        {
            unsafe
            {
                Span<Native> native = stackalloc Native[1];
                var item = MemoryMarshal.GetReference(native);

                // A null Code skips the copy. A Code longer than 8 bytes makes the copy throw,
                // because the destination span is only 8 bytes.
                if (Code.IsNotNull())
                    Code.CopyTo(item.Code);

                writer.Write(new ReadOnlySpan<byte>(Unsafe.AsPointer(ref item), sizeof(Native)));
            }
        }

        public struct Native
        {
            public const int CodeSize = 8;

            public unsafe fixed byte _Code[CodeSize];
            public unsafe Span<byte> Code => new Span<byte>(Unsafe.AsPointer(ref _Code[0]), CodeSize);
        }
    }
}
