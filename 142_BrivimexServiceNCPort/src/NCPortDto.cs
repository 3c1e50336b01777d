/*
 * Port description returned by list, get and discovery messages. The signature, IP address and
 * connection flag are required in JSON.
 */
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex;
using Brivimex.API;
using System.Json;
using System.Json.Serialization;

namespace Brivimex.Service.NCPort
{
    [Name("nc_port")]
    public class NCPortDto
    {
        [JsonProperty(PropertyName = "signature"), JsonRequired]
        public DeviceSignature Signature { get; set; }

        [JsonProperty(PropertyName = "address"), JsonRequired]
        public IPAddress Address { get; set; }

        [JsonProperty(PropertyName = "connected"), JsonRequired]
        public bool Connected { get; set; }

        /// <summary>
        /// Optional and nullable here, unlike the required bool of the same name in NCPortState.
        /// </summary>
        [JsonProperty(PropertyName = "relay_expander_connected")]
        public bool? RelayExpanderConnected { get; set; }

    }
}
