/*
 * Defines the MfpSl3SectorRead request and response. The request is a fixed 5-byte frame of three
 * flag bytes and a sector number, in Native's order. The response keeps the whole remaining
 * payload as raw bytes in Data, which JSON shows as hex, and splits it into MifareBlock values on
 * demand.
 */
using Newtonsoft.Json;
using Brivimex.Protocol;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Json.Serialization;
using System.Runtime.CompilerServices;
using Brivimex.Mifare;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.MfpSl3SectorRead)]
    public class MfpSl3SectorReadArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "encrypted")]
        public bool Encrypted { get; set; }

        [JsonProperty(PropertyName = "read_maced")]
        public bool ReadMaced { get; set; }

        [JsonProperty(PropertyName = "mac_on_command")]
        public bool MacOnCommand { get; set; }
        
        [JsonProperty(PropertyName = "sector_number")]
        public ushort SectorNumber { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            Encrypted  = reader.ReadBool();
            ReadMaced  = reader.ReadBool();
            MacOnCommand = reader.ReadBool();
            // The sector number takes two bytes, with the low byte first as in Native.
            SectorNumber = reader.ReadLowHighUInt16();
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.Write(Encrypted);
            writer.Write(ReadMaced);
            writer.Write(MacOnCommand);
            writer.WriteLowHigh(SectorNumber);
        }

        public struct Native
        {
            public byte Encrypted;
            public byte ReadMaced;
            public byte MacOnCommand;
            public byte SectorNumberLow;
            public byte SectorNumberHigh;
        }
    }

    [Name(CommandType.MfpSl3SectorRead)]
    public class MfpSl3SectorReadResponse : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "data")]
        [JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
        public byte[] Data { get; set; }

        /// <summary>
        /// AsBlocks is left out of JSON, and its setter discards any value, so only Data is
        /// serialized or changed. Each get builds a new list from Data, with one entry per
        /// MifareBlock.Size bytes.
        /// </summary>
        [JsonIgnore]
        public List<MifareBlock> AsBlocks
        {
            set
            {
            }

            get
            {
                var reader = new SpanReader(Data, Endianness.Big);
                var blocks = new List<MifareBlock>();

                while (reader.CanRead)
                {
                    blocks.Add(new MifareBlock(reader.ReadSpan(MifareBlock.Size)));
                }

                return blocks;
            }
        }

        public void ReadFrom(ref SpanReader reader)
        {
            // Copies reader.Slice and then advances Position by the same count, so the reader ends
            // past everything taken; an empty remainder gives an empty array.
            Data = reader.Slice.ToArray();
            reader.Position += Data.Length;
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.Write(Data);
        }

        public struct Native
        {
            public unsafe byte* Sector;
        }
    }
}
