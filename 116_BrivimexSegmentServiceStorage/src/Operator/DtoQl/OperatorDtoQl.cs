/*
 * Defines a QL projection of an operator built on DtoQl<OperatorDtoQl>, with login, an active
 * flag, and nested subject and group QL projections. IsActive is bool? here, unlike in
 * OperatorDto, so it can hold null as well as true or false.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.OperatorGroup.DtoQl;
using Brivimex.Segment.Service.Storage.Subject.DtoQl;

namespace Brivimex.Segment.Service.Storage.Operator.DtoQl
{
    public class OperatorDtoQl:Storage.DtoQl.DtoQl<OperatorDtoQl>
    {
        [JsonProperty(PropertyName = "login")]
        public string Login { get; set; }
        
        [JsonProperty(PropertyName = "is_active")]
        public bool ? IsActive { get; set; }
        
        [JsonProperty(PropertyName = "subject")]
        public SubjectDtoQl  Subject { get; set; }
        
        [JsonProperty(PropertyName = "operator_group")]
        public OperatorGroupDtoQl OperatorGroup { get; set; }
    }
}
