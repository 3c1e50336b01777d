/*
 * Requests one MIFARE block by number and carries back its contents. The request is only the block
 * number, two bytes with the low byte first. The response is exactly MifareBlock.Size bytes with
 * no length prefix. A null block is written as that many zeros, so the response length is fixed.
 */
using System;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Brivimex.Mifare;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.MfcBlockRead)]
    public class MfcBlockReadArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "block")]
        public UInt16 Block { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            // For example, bytes 04 00 select block 4.
            Block = reader.ReadLowHighUInt16();
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.WriteLowHigh(Block);
        }


        public struct Native
        {
            public byte BlockLow;
            public byte BlockHigh;
        }
    }

    [Name(CommandType.MfcBlockRead)]
    public class MfcBlockReadResponse : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "block")]
        public MifareBlock Block { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            // The fixed-size bytes are turned into a hex string, which is what this MifareBlock
            // constructor receives.
            Block = new MifareBlock(reader.ReadSpan(MifareBlock.Size).ToHexString());
        }

        public void WriteTo(ref SpanWriter writer)
        {
            if (Block.IsNotNull())
                writer.Write(Block.AsSpan());
            else
                writer.WriteZeroes(MifareBlock.Size);
        }

        public struct Native
        {
            public DataBuffer Data;

            /// <summary>
            /// Native reserves 16 bytes for the block data through StructLayout Size.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 16)]
            [UnsafeValueType]
            public struct DataBuffer
            {
                public byte FixedElementField;
            }
        }
    }
}
