/*
 * Defines the MfpSl3SectorWrite arguments: two flag bytes, a two-byte sector number, and then the
 * sector's blocks. There is no count field, so the block count follows only from the payload
 * length.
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
    [Name(CommandType.MfpSl3SectorWrite)]
    public class MfpSl3SectorWriteArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "encrypted")]
        public bool Encrypted { get; set; }
        
        /// <summary>
        /// The JSON key mac_on_command fills MacOnResponse, which is the second flag byte on the
        /// wire.
        /// </summary>
        [JsonProperty(PropertyName = "mac_on_command")]
        public bool MacOnResponse { get; set; }

        [JsonProperty(PropertyName = "sector_number")]
        public ushort SectorNumber { get; set; }

        [JsonProperty(PropertyName = "blocks")]
        public List<MifareBlock> Blocks { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            Encrypted    = reader.ReadBool();
            MacOnResponse= reader.ReadBool();
            SectorNumber = reader.ReadLowHighUInt16();

            Blocks = new List<MifareBlock>();
            // Consumes every remaining byte as MifareBlock.Size-byte blocks, so this must be the
            // last data in the reader.
            while (reader.CanRead)
            {
                Blocks.Add(new MifareBlock(reader.ReadSpan(MifareBlock.Size)));
            }
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.Write(Encrypted);
            writer.Write(MacOnResponse);
            writer.WriteLowHigh(SectorNumber);

            // A null Blocks list writes only the four header bytes.
            foreach (var block in Blocks.EmptyIfNull())
            {
                writer.Write(block.AsSpan());
            }
        }

        public struct Native
        {
            public byte Encrypted;
            public byte MacOnResponse;
            public byte SectorNumberLow;
            public byte SectorNumberHigh;
            public unsafe byte* Data;
        }
    }
}
