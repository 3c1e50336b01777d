/*
 * Defines the SePro18Setup arguments and the SePro18DataGet response, which share one 4-byte
 * layout: signature, sector number, profile ID and a trailing byte that Native calls Dummy. Both
 * classes read and write the fields in that order. They write the last byte as 0 and read it
 * without keeping it.
 */
using Newtonsoft.Json;
using Brivimex.Protocol;
using System.Buffers.Binary;
using System.Json.Serialization;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.SePro18Setup)]
    public class SePro18SetupArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "signature")]
        public byte Signature { get; set; }

        [JsonProperty(PropertyName = "sector")]
        public byte SectorNumber { get; set; }

        [JsonProperty(PropertyName = "profile_id")]
        public byte ProfileID { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            Signature    = reader.ReadByte();
            SectorNumber = reader.ReadByte();
            ProfileID    = reader.ReadByte();

            // The fourth byte is read and dropped so the reader moves past the full 4-byte frame;
            // without it, the next read would start inside this frame.
            reader.ReadByte();
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.Write(Signature);
            writer.Write(SectorNumber);
            writer.Write(ProfileID);
            writer.Write((byte)0);
        }

        public struct Native
        {
            public byte Signature;
            public byte SectorNumber;
            public byte ProfileID;
            public byte Dummy;
        }
    }

    [Name(CommandType.SePro18DataGet)]
    public class SePro18DataGetResponse : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "signature")]
        public byte Signature { get; set; }

        [JsonProperty(PropertyName = "sector")]
        public byte SectorNumber { get; set; }

        [JsonProperty(PropertyName = "profile_id")]
        public byte ProfileID { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            Signature    = reader.ReadByte();
            SectorNumber = reader.ReadByte();
            ProfileID    = reader.ReadByte();

            // This frame matches the setup arguments, so the trailing byte is consumed here too,
            // and any value it holds is lost on a round trip.
            reader.ReadByte();
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.Write(Signature);
            writer.Write(SectorNumber);
            writer.Write(ProfileID);
            writer.Write((byte)0);
        }

        public struct Native
        {
            public byte Signature;
            public byte SectorNumber;
            public byte ProfileID;
            public byte Dummy;
        }
    }
}
