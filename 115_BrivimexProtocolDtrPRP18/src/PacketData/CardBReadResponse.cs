/*
 * Converts a card-B read response between its wire form, a fixed seven-byte code, and a byte array
 * that JSON shows as hex. ReadFrom lays the Native struct over the next sizeof(Native) bytes and
 * copies the code out. WriteTo fills a zeroed Native and writes its raw bytes, so the payload
 * length never varies.
 */
using System;
using System.Buffers.Binary;
using System.Json.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.CardBRead)]
    public class CardBReadResponse : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "code")]
        [JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
        public byte[] Code
        {
            get;
            set;
        }

        public unsafe void ReadFrom(ref SpanReader reader)
        {
            // MemoryMarshal.Cast reinterprets the bytes in place, so element 0 is a view of
            // exactly the seven bytes that ReadSpan just consumed.
            ref readonly Native response = ref MemoryMarshal.Cast<byte, Native>(reader.ReadSpan(sizeof(Native)))[0];
            Code = response.Code.ToArray();
        }

        public unsafe void WriteTo(ref SpanWriter writer)
        {
            Native response = new Native();

            if (Code != null)
            {
                // A shorter code leaves the rest zero, e.g. five bytes are sent followed by two
                // zeros; CopyTo throws if Code is longer than seven.
                Code.CopyTo(response.Code);
            }
            writer.Write(new ReadOnlySpan<System.Byte>(&response, sizeof(Native)));
        }

        public struct Native
        {
            public const int CodeSize = 7;
            /// <summary>
            /// Size on CodeBuffer's StructLayout reserves seven bytes behind the single declared
            /// field, and this span exposes all of them.
            /// </summary>
            public unsafe Span<byte> Code => new Span<byte>(Unsafe.AsPointer(ref _Code.FixedElementField), CodeSize);
            public CodeBuffer _Code;

            [StructLayout(LayoutKind.Sequential, Size = CodeSize)]
            [UnsafeValueType]
            public struct CodeBuffer
            {
                public byte FixedElementField;
            }
        }
    }

}
