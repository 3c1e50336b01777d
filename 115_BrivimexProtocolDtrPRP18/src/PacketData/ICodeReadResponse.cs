/*
 * Converts an ICode read response between its wire form, a fixed eight-byte code, and a byte array
 * shown as hex in JSON. ReadFrom overlays Native on exactly sizeof(Native) bytes and copies the
 * code out. WriteTo starts from a zeroed Native, so a missing or short code is padded with zeros.
 */
using System;
using System.Buffers.Binary;
using System.Json.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.ICodeRead)]
    public class ICodeReadResponse : IBinaryProjectable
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
            // The cast views the eight consumed bytes as one Native without copying; ToArray then
            // makes the copy that Code keeps.
            ref readonly Native response = ref MemoryMarshal.Cast<byte, Native>(reader.ReadSpan(sizeof(Native)))[0];
            Code = response.Code.ToArray();
        }

        public unsafe void WriteTo(ref SpanWriter writer)
        {
            Native response = new Native();

            if (Code != null)
            {
                // A three-byte code is sent as those bytes plus five zeros; a code longer than
                // eight bytes makes CopyTo throw.
                Code.CopyTo(response.Code);
            }
            writer.Write(new ReadOnlySpan<System.Byte>(&response, sizeof(Native)));
        }

        public struct Native
        {
            public const int CodeSize = 8;
            /// <summary>
            /// The span covers all eight bytes that Size reserves on CodeBuffer, not just its one
            /// declared field.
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
