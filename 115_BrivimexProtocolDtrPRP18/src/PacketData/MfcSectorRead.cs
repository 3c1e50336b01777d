/*
 * Requests a MIFARE Classic sector by number and returns its blocks. The request is a two-byte
 * sector number, low byte first. The response has no count: it is a run of MifareBlock.Size-byte
 * blocks that lasts until the end of the payload.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Mifare;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.MfcSectorRead)]
    public class MfcSectorReadArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "sector_number")]
        public UInt16 SectorNumber { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            SectorNumber = reader.ReadLowHighUInt16();
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.WriteLowHigh(SectorNumber);
        }

        public struct Native
        {
            public byte SectorNumberLow;
            public byte SectorNumberHigh;
        }
    }

    [Name(CommandType.MfcSectorRead)]
    public class MfcSectorReadResponse : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "blocks")]
        public List<MifareBlock> Blocks { get; set;}

        public void ReadFrom(ref SpanReader reader)
        {
            Blocks = new List<MifareBlock>();
            // The number of blocks comes only from the payload length; the loop reads fixed-size
            // blocks until the reader has nothing left.
            while (reader.CanRead)
                Blocks.Add(new MifareBlock(reader.ReadSpan(MifareBlock.Size).ToHexString()));
        }

        public void WriteTo(ref SpanWriter writer)
        {
            // A null list writes no bytes, which ReadFrom reads back as an empty list.
            foreach (var block in Blocks.EmptyIfNull())
                writer.Write(block.AsSpan());
        }

        public struct Native
        {
            public unsafe Byte* Sector;
        }
    }

}
