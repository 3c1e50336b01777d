/*
 * Pairs the address a search reply came from with the parsed response message.
 */
using Newtonsoft.Json;
using System.Net;

namespace Brivimex.SSDP
{
    public class SsdpSearchResult
    {
        [JsonProperty(PropertyName = "address")]
        public IPAddress Address { get; set; }

        [JsonProperty(PropertyName = "response")]
        public SsdpResponseMessage Response { get; set; }
    }
}
