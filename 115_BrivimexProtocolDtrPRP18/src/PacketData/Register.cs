/*
 * Defines the one-byte register commands. RegisterRead sends an address and gets back one data
 * byte, and RegisterWrite sends an address followed by the data byte.
 */
using System.Buffers.Binary;
using Newtonsoft.Json;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    /// <summary>
    /// The request body is exactly the single address byte.
    /// </summary>
    [Name(CommandType.RegisterRead)]
    public class RegisterReadArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "address")]
        public byte Address { get; set; }
        
        public void ReadFrom(ref SpanReader reader)
        {
            Address = reader.ReadByte();
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.Write(Address);
        }
    }

    /// <summary>
    /// The response body is exactly the single register byte.
    /// </summary>
    [Name(CommandType.RegisterRead)]
    public class RegisterReadResponse : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "data")]
        public byte Data { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            Data = reader.ReadByte();
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.Write(Data);
        }
    }

    [Name(CommandType.RegisterWrite)]
    public class RegisterWriteArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "address")]
        public byte Address { get; set; }
        
        [JsonProperty(PropertyName = "data")]
        public byte Data { get; set; }

        /// <summary>
        /// Address must come before Data; ReadFrom and WriteTo keep the same two-byte order.
        /// </summary>
        public void ReadFrom(ref SpanReader reader)
        {
            Address = reader.ReadByte();
            Data = reader.ReadByte();
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.Write(Address);
            writer.Write(Data);
        }
    }
}
