/*
 * Describes a modify request for an operator group, identified by a required id. The title and
 * description are each wrapped in OptionalValue and are not required.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Operator.Dto
{
    public class SystemOperatorGroupModifyDto
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }
        
        [JsonProperty(PropertyName = "title")]
        public OptionalValue<string> Title { get; set; }
        
        [JsonProperty(PropertyName = "description")]
        public OptionalValue<string> Description { get; set; }
    }
}
