/*
 * Encodes a MIFARE Classic sector write: a two-byte sector number with the low byte first,
 * followed by blocks of MifareBlock.Size bytes. No count is sent.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Mifare;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.MfcSectorWrite)]
    public class MfcSectorWriteArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "sector_number")]
        public UInt16 SectorNumber { get; set; }
        [JsonProperty(PropertyName = "blocks")]
        public List<MifareBlock> Blocks { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            SectorNumber = reader.ReadLowHighUInt16();
            Blocks = new List<MifareBlock>();
            // Every byte after the sector number is taken as block data, so the blocks must end
            // the payload.
            while (reader.CanRead)
                Blocks.Add(new MifareBlock(reader.ReadSpan(MifareBlock.Size)));
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.WriteLowHigh(SectorNumber);
            // A null list sends only the sector number, which reads back as an empty block list.
            foreach (var block in Blocks.EmptyIfNull())
                writer.Write(block.AsSpan());
        }

        public struct Native
        {
            public byte SectorNumberLow;
            public byte SectorNumberHigh;
            public unsafe Byte* Data;
        }
    }
}
