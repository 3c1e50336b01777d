/*
 * Carries one node change request: the required Id picks the node, and Description, Address and
 * CorrelationData are each wrapped in OptionalValue. Address binds to the key "address", unlike
 * the "ip" key of NodeDto.
 */
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Segment.Service.Storage.Node.Dto
{
    public class NodeModifyDto
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "description")]
        public OptionalValue<string?> Description { get; set; }

        [JsonProperty(PropertyName = "address")]
        public OptionalValue<IPAddress?> Address { get; set; }

        [JsonProperty(PropertyName = "correlation_data")]
        public OptionalValue<JToken?> CorrelationData { get; set; }
    }
}
