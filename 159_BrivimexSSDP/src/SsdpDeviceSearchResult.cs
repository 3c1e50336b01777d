/*
 * Pairs the address a device answered from with its parsed description document.
 */
using Newtonsoft.Json;
using System.Net;

namespace Brivimex.SSDP
{
    public class SsdpDeviceSearchResult
    {
        [JsonProperty(PropertyName = "address")]
        public IPAddress Address { get; set; }

        [JsonProperty(PropertyName = "device")]
        public SsdpDeviceRoot Device { get; set; }
    }
}
