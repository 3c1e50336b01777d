/*
 * Defines the request and response bodies of the MfpSl3BlockRead command. The arguments form a
 * fixed 6-byte frame, read and written field by field in Native's order. The response is a run of
 * MifareBlock.Size-byte blocks whose count is not sent but follows from the payload length.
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
    [Name(CommandType.MfpSl3BlockRead)]
    public class MfpSl3BlockReadArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "encrypted")]
        public bool Encrypted { get; set; }

        [JsonProperty(PropertyName = "read_maced")]
        public bool ReadMaced { get; set; }

        [JsonProperty(PropertyName = "mac_on_command")]
        public bool MacOnCommand { get; set; }

        [JsonProperty(PropertyName = "block")]
        public ushort Block { get; set; }

        [JsonProperty(PropertyName = "block_count")]
        public ushort BlockCount { get; set; }

        /// <summary>
        /// The order must match WriteTo and Native: three flag bytes, the block number with its low
        /// byte first, then a one-byte count.
        /// </summary>
        public void ReadFrom(ref SpanReader reader)
        {
            Encrypted  = reader.ReadBool();
            ReadMaced  = reader.ReadBool();
            MacOnCommand = reader.ReadBool();
            Block  = reader.ReadLowHighUInt16();
            BlockCount = reader.ReadByte();
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.Write(Encrypted);
            writer.Write(ReadMaced);
            writer.Write(MacOnCommand);
            writer.WriteLowHigh(Block);
            // Only one byte is sent, so BlockCount must stay within 0 to 255; a value of 300 would
            // go out as 44.
            writer.Write((byte)BlockCount);
        }

        public struct Native
        {
            public byte Encrypted;
            public byte ReadMaced;
            public byte MacOnCommand;
            public byte BlockLow;
            public byte BlockHigh;
            public byte BlockCount;
        }
    }

    [Name(CommandType.MfpSl3BlockRead)]
    public class MfpSl3BlockReadResponse : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "blocks")]
        public List<MifareBlock> Blocks { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            Blocks = new List<MifareBlock>();

            // Reads whole blocks until the reader is exhausted; for example, a payload of 3 ×
            // MifareBlock.Size bytes yields three entries.
            while (reader.CanRead)
            {
                Blocks.Add(new MifareBlock(reader.ReadSpan(MifareBlock.Size)));
            }
        }

        public void WriteTo(ref SpanWriter writer)
        {
            // A null Blocks list writes nothing and gives an empty payload.
            foreach (var block in Blocks.EmptyIfNull())
            {
                writer.Write(block.AsSpan());
            }
        }

        public struct Native
        {
            public unsafe byte* Blocks;
        }
    }
}
