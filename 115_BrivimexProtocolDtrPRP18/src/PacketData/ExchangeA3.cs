/*
 * Carries a variable-length byte payload for the A3 exchange command in both directions. Arguments
 * and response use the same framing: a two-byte length, low byte first, followed by that many
 * bytes, so each ReadFrom mirrors its WriteTo. A null Data and a zero length mean the same thing:
 * length 0 is read back as null, and null is written as length 0.
 */
using System;
using System.Buffers.Binary;
using Newtonsoft.Json;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name(CommandType.ExchangeA3)]
    public class ExchangeA3Arguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "data")]
        [JsonConverter(typeof(System.Json.Serialization.ByteArrayAsHexJsonConverter))]
        public Byte[] Data { get; set; }

        #region IBinaryProjectable members
        public void ReadFrom(ref SpanReader reader)
        {
            // Size of Data
            var size_Data = reader.ReadLowHighUInt16();
            // Reads exactly the prefixed count, e.g. prefix bytes 03 00 give a length of 3, and
            // the next three bytes become Data.
            Data = (size_Data > 0) ? reader.ReadSpan((int)size_Data).ToArray() : null;
        }

        public void WriteTo(ref SpanWriter writer)
        {
            if (Data.IsNotNull())
            {
                // The length goes first so the reader knows how many bytes follow; an empty,
                // non-null array also writes length 0 and reads back as null.
                writer.WriteLowHigh(Data.Length.ToUShort());
                writer.Write(Data);
            }
            else
                writer.WriteLowHigh((UInt16)0);
        }

        #endregion IBinaryProjectable members


        /// <summary>
        /// Native describes the same layout, with the length split into low and high bytes and the
        /// payload reached through a pointer.
        /// </summary>
        public struct Native
        {
            public byte SizeLow;
            public byte SizeHigh;
            public unsafe Byte* Data;
        }
    }

    [Name(CommandType.ExchangeA3)]
    public class ExchangeA3Response : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "data")]
        [JsonConverter(typeof(System.Json.Serialization.ByteArrayAsHexJsonConverter))]
        public Byte[] Data { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            var size_Data = reader.ReadLowHighUInt16();
            // Same framing as the arguments: bytes 02 00 AA BB give Data of AA BB.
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
