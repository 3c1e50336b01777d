/*
 * Partial updates to a node's address and correlation data. Each field is wrapped in
 * OptionalValue, and a named subclass says which node the change is for.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.Hive.Dto
{
    [Name("node_mutation")]
    public class NodeMutationDto
    {
        [JsonProperty("address")]
        public OptionalValue<System.Net.IPAddress> Address
        {
            get;
            set;
        }

        [JsonProperty("correlation_data")]
        public OptionalValue<JToken?> CorrelationData
        {
            get;
            set;
        }
    }

    /// <summary>
    /// It carries the same name tag as its base class and adds the required name of the node to
    /// change.
    /// </summary>
    [Name("node_mutation")]
    public class NodeNamedMutationDto : NodeMutationDto
    {
        [JsonProperty("name")]
        [JsonRequired]
        public string Name
        {
            get;
            set;
        }
    }
}
