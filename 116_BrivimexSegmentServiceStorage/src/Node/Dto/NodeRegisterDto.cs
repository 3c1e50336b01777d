using Newtonsoft.Json;
using Brivimex.Service.Hive;

namespace Brivimex.Segment.Service.Storage.Node.Dto
{
    public class NodeRegisterDto
    {
        /// <summary>
        /// Uses this namespace's NodeDto; NodeInformation below is the type of the same name from
        /// Brivimex.Service.Hive.Dto, hence the global qualifier.
        /// </summary>
        [JsonProperty(PropertyName = "node")]
        public NodeDto Node { get; set; }

        [JsonProperty(PropertyName = "node_information")]
        public global::Brivimex.Service.Hive.Dto.NodeDto NodeInformation { get; set; }

        /// <summary>
        /// Required.Always, so every register entry reports an outcome even when Node is absent.
        /// </summary>
        [JsonProperty(PropertyName = "result", Required = Required.Always)]
        public NodeRegisterResultType Result { get; set; }
    }
}
