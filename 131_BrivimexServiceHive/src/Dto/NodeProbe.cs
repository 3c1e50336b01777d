/*
 * The request and reply for probing an address. The reply repeats the probe that was asked for,
 * may carry the node information found there, and gives a result code.
 */
using System.Json.Serialization.ISO8601;
using System.Net;

using Newtonsoft.Json;

namespace Brivimex.Service.Hive.Dto
{
    [Name("node_probe")]
    public class NodeProbeDto
    {
        [JsonProperty("address")]
        [JsonRequired]
        public IPAddress Address
        {
            get;
            set;
        }
    }

    [Name("node_probe_result")]
    public class NodeProbeResultDto
    {
        /// <summary>
        /// The original request is echoed back, so callers can match each result to its address
        /// when a batch returns.
        /// </summary>
        [JsonProperty("probe_information")]
        [JsonRequired]
        public NodeProbeDto ProbeInformation
        {
            get;
            set;
        }

        /// <summary>
        /// This is nullable, so a result may come back with no node information attached.
        /// </summary>
        [JsonProperty("node_information")]
        public Brivimex.Hive.NodeInfo? NodeInformation
        {
            get;
            set;
        }

        [JsonProperty("result")]
        [JsonRequired]
        public NodeProbeResultType Result
        {
            get;
            set;
        }
    }
}
