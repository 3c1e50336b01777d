/*
 * Defines the MfpSl3BlockWrite arguments: two flag bytes, the starting block number, a one-byte
 * block count, and then that many MifareBlock.Size-byte blocks. The count is sent explicitly, so
 * ReadFrom reads exactly that many blocks and leaves any later bytes in the reader.
 */
using Newtonsoft.Json;
using Brivimex.Protocol;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Json.Serialization;
using System;
using System.Runtime.CompilerServices;
using Brivimex.Mifare;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.MfpSl3BlockWrite)]
    public class MfpSl3BlockWriteArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "encrypted")]
        public bool Encrypted { get; set; }

        [JsonProperty(PropertyName = "mac_on_response")]
        public bool MacOnResponse { get; set; }

        [JsonProperty(PropertyName = "block")]
        public ushort Block { get; set; }

        [JsonProperty(PropertyName = "blocks")]
        public List<MifareBlock> Blocks { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            Encrypted    = reader.ReadBool();
            MacOnResponse= reader.ReadBool();
            Block        = reader.ReadLowHighUInt16();

            var count = reader.ReadByte();
            // A zero count yields null rather than an empty list. WriteTo writes a count of 0 for
            // both null and an empty list, so an empty list comes back as null after a round trip.
            if (count > 0)
            {
                Blocks = new List<MifareBlock>(count);
                for (int i = 0; i < count; i++)
                {
                    Blocks.Add(new MifareBlock(reader.ReadSpan(MifareBlock.Size)));
                }
            }
            else
            {
                Blocks = null;
            }
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.Write(Encrypted);
            writer.Write(MacOnResponse);
            writer.WriteLowHigh(Block);

            if (Blocks.IsNotNull())
            {
                // The count byte must equal the number of blocks that follow, because ReadFrom
                // uses it to decide how many blocks to read.
                writer.Write(Blocks.Count.ToByte());
                foreach (var block in Blocks)
                {
                    writer.Write(block.AsSpan());
                }
            }
            else
            {
                writer.Write((byte)0);
            }
        }

        /// <summary>
        /// Only the five header bytes have fixed positions; the block data after them varies in
        /// length, so it is held by pointer here.
        /// </summary>
        public struct Native
        {
            public byte Encrypted;
            public byte MacOnResponse;
            public byte BlockLow;
            public byte BlockHigh;
            public byte BlockCount;
            public unsafe byte* Blocks;
        }
    }
}
