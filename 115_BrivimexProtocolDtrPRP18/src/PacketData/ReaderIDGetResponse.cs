/*
 * Maps the ReaderIDGet response between a fixed 20-byte ASCII field and a string. ReadFrom cuts
 * the field at the first zero byte and decodes the rest. WriteTo encodes a non-blank ID into a
 * stack-built Native and writes all 20 bytes of it.
 */
using Brivimex.Protocol;
using System.Buffers.Binary;
using System.Json.Serialization;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Brivimex.Mifare;
using Newtonsoft.Json;
using System.Text;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.ReaderIDGet)]
    public class ReaderIDGetResponse : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "id")]
        public string ID { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            unsafe
            {
                var item = MemoryMarshal.Cast<byte, Native>(reader.ReadSpan(sizeof(Native)))[0];
                var data = item.Value;
                // A zero byte ends the ID. With no zero byte, all 20 bytes are decoded; a leading
                // zero gives string.Empty before any decoding.
                var terminator = data.IndexOf(byte.MinValue);

                if (terminator != -1)
                    data = data.Slice(0, terminator);

                if (data.Length == 0)
                {
                    ID = string.Empty;
                    return;
                }

                fixed (byte* ptr = &data.GetPinnableReference())
                {
                    ID = Encoding.ASCII.GetString(ptr, data.Length);
                }
            }
        }

        public void WriteTo(ref SpanWriter writer)
        {
            unsafe
            {
                Span<Native> native = stackalloc Native[1];
                var item = MemoryMarshal.GetReference(native);

                // Null, empty or whitespace-only IDs are not encoded, so nothing is copied into
                // the field before it is written.
                if (ID.IsNotNullOrWhitespace())
                {
                    fixed (char* ptr = &ID.AsSpan().GetPinnableReference())
                    {
                        fixed (byte* data = &item.Value.GetPinnableReference())
                        {
                            // Encoding.ASCII turns characters outside ASCII into '?'. An ID longer
                            // than 20 characters makes GetBytes throw, since the destination holds
                            // only 20 bytes; for example, "RD-01" fills the first five bytes.
                            Encoding.ASCII.GetBytes(ptr, ID.Length, data, item.Value.Length);
                        }
                    }
                }

                writer.Write(new ReadOnlySpan<byte>(Unsafe.AsPointer(ref item), sizeof(Native)));
            }
        }

        public struct Native
        {
            public const int ValueSize = 20;

            public unsafe fixed byte _Value[ValueSize];
            public unsafe Span<byte> Value => new Span<byte>(Unsafe.AsPointer(ref _Value[0]), ValueSize);
        }
    }
}
