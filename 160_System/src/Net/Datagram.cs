/*
 * Holds a datagram's source and destination endpoints and raw payload, with lowercase JSON
 * property names for serialization.
 */
using Newtonsoft.Json;

namespace System.Net
{
    public class Datagram
    {
        [JsonProperty(PropertyName = "source")]
        public IPEndPoint Source { get; set; }
        [JsonProperty(PropertyName = "destination")]
        public IPEndPoint Destination { get; set; }
        [JsonProperty(PropertyName = "data")]
        public byte[] Data { get; set; }
    }
}
