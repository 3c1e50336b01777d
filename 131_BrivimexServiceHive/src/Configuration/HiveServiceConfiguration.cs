/*
 * Configuration for the hive service, read from JSON. It names the user for probing nodes and the
 * default hive user, and nests the connection settings used when reaching a peer.
 */
using Brivimex.Bus.Mqtt.Logging;
using Microsoft.Extensions.Logging;
using MQTTnet.Server;

using Newtonsoft.Json;

namespace Brivimex.Service.Hive.Configuration
{
    [Name("hive_configuration")]
    public class HiveServiceConfiguration
    {
        [JsonProperty("probe_user_name")]
        [JsonRequired]
        public string ProbeUserName
        {
            get;
            set;
        }

        [JsonProperty("hive_user_name_default")]
        [JsonRequired]
        public string HiveUserNameDefault
        {
            get;
            set;
        }

        /// <summary>
        /// This key must appear in the JSON. When it does, the object read from the file takes the
        /// place of the default instance created here.
        /// </summary>
        [JsonProperty("peer_connection_configuration")]
        [JsonRequired]
        public NodeConnectionConfiguration PeerConnectionConfguration
        {
            get;
            set;
        } = new NodeConnectionConfiguration();
    }
}
