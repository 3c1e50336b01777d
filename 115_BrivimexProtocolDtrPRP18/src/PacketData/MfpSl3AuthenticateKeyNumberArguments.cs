/*
 * Defines the MfpSl3AutenticateKeyNumber arguments as a fixed 5-byte frame: a flag byte, then the
 * block number, then the key number. ReadFrom and WriteTo handle the fields in the same order as
 * Native, with each 16-bit value sent as a low byte and then a high byte. For example, Block
 * 0x4002 goes out as 0x02, 0x40.
 */
using System.Buffers.Binary;
using Newtonsoft.Json;
using Brivimex.Protocol;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.MfpSl3AutenticateKeyNumber)]
    public class MfpSl3AuthenticateKeyNumberArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "first")]
        public bool First { get; set; }

        [JsonProperty(PropertyName = "block")]
        public ushort Block { get; set; }

        [JsonProperty(PropertyName = "key_number")]
        public ushort KeyNumber { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            First  = reader.ReadBool();
            Block  = reader.ReadLowHighUInt16();
            KeyNumber = reader.ReadLowHighUInt16();
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.Write(First);
            writer.WriteLowHigh(Block);
            writer.WriteLowHigh(KeyNumber);
        }

        public struct Native
        {
            public byte First;
            public byte BlockLow;
            public byte BlockHigh;
            public byte KeyNumberLow;
            public byte KeyNumberHigh;
        }
    }
}
