/*
 * Encodes a MIFARE Plus personalization write: a block number as two bytes with the low byte
 * first, then one block of data at MifareBlock.Size bytes. A null block is sent as zeros, so the
 * payload length is fixed.
 */
using System;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Brivimex.Mifare;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.MfpPersonalizationWrite)]
    public class MfpPersonalizationWriteArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "block")]
        public UInt16 Block { get; set; }
        [JsonProperty(PropertyName = "block_data")]
        public MifareBlock BlockData { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            // The block number is 16 bits wide, e.g. bytes 01 90 give 0x9001.
            Block = reader.ReadLowHighUInt16();
            BlockData = new MifareBlock(reader.ReadSpan(MifareBlock.Size));
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.WriteLowHigh(Block);
            // Zero-filling keeps the length fixed, since ReadFrom always reads a full block after
            // the number.
            if (BlockData.IsNotNull())
                writer.Write(BlockData.AsSpan());
            else
                writer.WriteZeroes(MifareBlock.Size);
        }

        public struct Native
        {
            public byte BlockLow;
            public byte BlockHigh;
            /// <summary>
            /// The 16 data bytes sit directly after the two block-number bytes, as their size is
            /// set by StructLayout.
            /// </summary>
            public Data _Data;

            [StructLayout(LayoutKind.Sequential, Size = 16)]
            [UnsafeValueType]
            public struct Data
            {
                public byte FixedElementField;
            }
        }
    }

}
