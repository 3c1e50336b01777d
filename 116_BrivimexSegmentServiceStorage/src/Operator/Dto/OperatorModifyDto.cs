/*
 * Describes a change request for one operator: a required id, plus the group wrapped in
 * OptionalValue and not marked required.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;

namespace Brivimex.Segment.Service.Storage.Operator.Dto
{
    public class OperatorModifyDto
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }
        
        [JsonProperty(PropertyName = "operator_group")]
        public OptionalValue<OperatorGroupDigestDto> OperatorGroup { get; set; }
    }
}
