/*
 * Carries an APDU exchange payload in both directions as a length-prefixed byte array. The prefix
 * is two bytes with the low byte first, and exactly that many payload bytes follow. Arguments and
 * response share this framing. Reading length 0 yields a null Data, and writing a null Data yields
 * length 0, so null and empty cannot be told apart after a round trip.
 */
using System;
using System.Buffers.Binary;
using Newtonsoft.Json;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.ExchangeAPDU)]
    public class ExchangeAPDUArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "data")]
        [JsonConverter(typeof(System.Json.Serialization.ByteArrayAsHexJsonConverter))]
        public Byte[] Data { get; set; }

        #region IBinaryProjectable members
        public void ReadFrom(ref SpanReader reader)
        {
            // Size of Data
            var size_Data = reader.ReadLowHighUInt16();
            // A prefix of 04 00 reads the next four bytes as Data; a prefix of 00 00 reads nothing
            // more and leaves Data null.
            Data = (size_Data > 0) ? reader.ReadSpan((int)size_Data).ToArray() : null;
        }

        public void WriteTo(ref SpanWriter writer)
        {
            if (Data.IsNotNull())
            {
                // The length must precede the bytes because ReadFrom reads that count and no more.
                writer.WriteLowHigh(Data.Length.ToUShort());
                writer.Write(Data);
            }
            else
                writer.WriteLowHigh((UInt16)0);
        }

        #endregion IBinaryProjectable members


        /// <summary>
        /// Native mirrors the wire order: the length's low byte, its high byte, then a pointer to
        /// the payload.
        /// </summary>
        public struct Native
        {
            public byte SizeLow;
            public byte SizeHigh;
            public unsafe Byte* Data;
        }
    }

    [Name(CommandType.ExchangeAPDU)]
    public class ExchangeAPDUResponse : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "data")]
        [JsonConverter(typeof(System.Json.Serialization.ByteArrayAsHexJsonConverter))]
        public Byte[] Data { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            var size_Data = reader.ReadLowHighUInt16();
            // Reads the response exactly as the arguments are read, with the length first and then
            // that many bytes.
            Data = (size_Data > 0) ? reader.ReadSpan((int)size_Data).ToArray() : null;
        }

        public void WriteTo(ref SpanWriter writer)
        {
            if (Data.IsNotNull())
            {
                writer.WriteLowHigh(Data.Length.ToUShort());
                writer.Write(Data);
            }
            else
                writer.WriteLowHigh((UInt16)0);
        }

        public struct Native
        {
            public byte SizeLow;
            public byte SizeHigh;
            public unsafe Byte* Data;
        }
    }
}
