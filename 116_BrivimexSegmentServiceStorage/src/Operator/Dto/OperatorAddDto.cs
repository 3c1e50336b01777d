/*
 * Carries the data needed to create an operator: login, active flag, password text, group digest
 * and subject digest. All of these are Required.Always, so JSON missing any of them fails
 * deserialization. Unlike OperatorDto, it has no id, blocking dates or login dates.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using Brivimex.Subject;

namespace Brivimex.Segment.Service.Storage.Operator.Dto
{
    public class OperatorAddDto
    {
        [JsonProperty(PropertyName = "login", Required = Required.Always)]
        public string Login { get; set; }
        
        [JsonProperty(PropertyName = "is_active", Required = Required.Always)]
        public bool IsActive { get; set; }
        
        [JsonProperty(PropertyName = "password_text", Required = Required.Always)]
        public string PasswordText { get; set; }
        
        [JsonProperty(PropertyName = "operator_group", Required = Required.Always)]
        public OperatorGroupDigestDto OperatorGroup { get; set; }
        
        [JsonProperty(PropertyName = "subject", Required = Required.Always)]
        public SubjectDigestDto Subject { get; set; }      
    }
}
