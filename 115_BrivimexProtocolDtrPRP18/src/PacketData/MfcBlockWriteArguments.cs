/*
 * Encodes a MIFARE block write: the target block number as two bytes with the low byte first, then
 * exactly MifareBlock.Size bytes of data. A null BlockData is written as zeros of that size, so
 * the payload length is fixed.
 */
using System;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Brivimex.Mifare;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.MfcBlockWrite)]
    public class MfcBlockWriteArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "block")]
        public UInt16 Block { get; set; }
        [JsonProperty(PropertyName = "block_data")]
        public MifareBlock BlockData { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            Block = reader.ReadLowHighUInt16();
            // The data follows the block number with no length prefix; its size comes from
            // MifareBlock.Size alone.
            BlockData = new MifareBlock(reader.ReadSpan(MifareBlock.Size));
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.WriteLowHigh(Block);
            // Zero-filling a missing block keeps the payload at its fixed length rather than
            // shortening it.
            if (BlockData.IsNotNull())
                writer.Write(BlockData.AsSpan());
            else
                writer.WriteZeroes(MifareBlock.Size);
        }

        public struct Native
        {
            public byte BlockLow;
            public byte BlockHigh;
            public DataBuffer Data;

            [StructLayout(LayoutKind.Sequential, Size = 16)]
            [UnsafeValueType]
            public struct DataBuffer
            {
                public byte FixedElementField;
            }
        }
    }
}
