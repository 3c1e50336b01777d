/*
 * Defines the response of the operator_current_get command, which pairs the operator record with
 * its full group record. Both properties are Required.Always, so JSON that lacks either one, or
 * holds null for it, fails to deserialize.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Operator.Dto;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;

namespace Brivimex.Segment.Service.Storage.Operator.Commands
{
    [Name("operator_current_get")]
    public class OperatorCurrentGetResponse
    {
        [JsonProperty(PropertyName = "operator", Required = Required.Always)]
        public OperatorDto Operator { get; set; }

        [JsonProperty(PropertyName = "operator_group", Required = Required.Always)]
        public OperatorGroupDto OperatorGroup { get; set; }
    }
}
