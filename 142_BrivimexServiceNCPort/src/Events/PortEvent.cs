/*
 * Port event with a required timestamp, source and byte code, plus optional payload bytes that
 * DataGetAs reads as a typed view.
 */
using System;
using System.Buffers.Binary;
using System.Json.Serialization;
using API = Brivimex.API;
using Newtonsoft.Json;

namespace Brivimex.Service.NCPort.Events
{
    [Name("nc_port_event")]
    public class PortEvent
    {
        [JsonProperty(PropertyName = "timestamp"), JsonRequired]
        public DateTime Timestamp { get; set; }

        [JsonProperty(PropertyName = "source"), JsonRequired]
        public Brivimex.NC.Port.PortEventSourceType Source { get; set; }

        [JsonProperty(PropertyName = "code"), JsonRequired]
        public byte Code { get; set; }

        [JsonProperty(PropertyName = "data"), JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
        public byte[] Data { get; set; }

        /// <summary>
        /// T must implement IBinaryProjectable and have a parameterless constructor; the raw Data
        /// bytes go to the ProjectAs extension.
        /// </summary>
        public T DataGetAs<T>() where T : IBinaryProjectable, new() => Data.ProjectAs<T>();
    }
}
