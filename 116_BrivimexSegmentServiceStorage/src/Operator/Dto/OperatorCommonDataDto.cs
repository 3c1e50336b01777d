/*
 * Holds one setting sent by the client: a required key and arbitrary JSON data, which
 * Required.Default allows to be missing or null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Segment.Service.Storage.Operator.Dto
{
    public class OperatorCommonDataDto
    {
        [JsonProperty(PropertyName = "key", Required = Required.Always)]
        public string Key { get; set; }

        [JsonProperty(PropertyName = "data", Required = Required.Default)]
        public JToken Data { get; set; }
    }
}
