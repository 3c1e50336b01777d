/*
 * The request and reply for registering a node. The request gives an address and optional
 * correlation data. The reply repeats that request, may include the stored NodeDto, and gives a
 * result code.
 */
using System.Net;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.Hive.Dto
{
    [Name("node_register")]
    public class NodeRegisterDto
    {
        [JsonProperty("address")]
        [JsonRequired]
        public IPAddress Address
        {
            get;
            set;
        }

        /// <summary>
        /// This is stored as untyped JSON. It is the same kind of value that
        /// NodeDto.CorrelationData holds and that correlation-data lookups match against.
        /// </summary>
        [JsonProperty("correlation_data")]
        public JToken? CorrelationData
        {
            get;
            set;
        }
    }

    [Name("node_register_result")]
    public class NodeRegisterResultDto
    {
        [JsonProperty("register_information")]
        [JsonRequired]
        public NodeRegisterDto RegisterInformation
        {
            get;
            set;
        }

        /// <summary>
        /// This is nullable, so a result may come back without a stored node.
        /// </summary>
        [JsonProperty("node_information")]
        public NodeDto? NodeInformation
        {
            get;
            set;
        }

        [JsonProperty("result")]
        [JsonRequired]
        public NodeRegisterResultType Result
        {
            get;
            set;
        }
    }
}
