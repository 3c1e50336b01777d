/*
 * Defines the MfpSl3KeyChange arguments as a fixed frame of a flag byte, the block number with its
 * low byte first, and an AES key field that Native sizes at 16 bytes.
 */
using Brivimex.Protocol;
using System.Buffers.Binary;
using System;
using System.Json.Serialization;
using System.Runtime.CompilerServices;
using Brivimex.Mifare;
using Newtonsoft.Json;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.MfpSl3KeyChange)]
    public class MfpSl3KeyChangeArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "maced")]
        public bool Maced { get; set; }

        [JsonProperty(PropertyName = "block")]
        public ushort Block { get; set; }

        [JsonProperty(PropertyName = "key")]
        public AESKey Key { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            Maced  = reader.ReadBool();
            Block  = reader.ReadLowHighUInt16();
            Key    = new AESKey(reader.ReadSpan(AESKey.Size));
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.Write(Maced);
            writer.WriteLowHigh(Block);

            // A null Key is written as AESKey.Size zero bytes, so the frame keeps its fixed length
            // and ReadFrom still finds a full key field.
            if (Key.IsNotNull())
                writer.Write(Key.AsSpan());
            else
                writer.WriteZeroes(AESKey.Size);
        }

        public struct Native
        {
            public byte Maced;
            public byte BlockLow;
            public byte BlockHigh;
            public unsafe fixed byte Key[16];
        }
    }
}
