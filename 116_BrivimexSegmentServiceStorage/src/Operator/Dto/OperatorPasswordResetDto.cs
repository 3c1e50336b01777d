/*
 * Holds a password reset entry for one operator: the operator id and the new password text, both
 * Required.Always.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Operator.Dto
{
    public class OperatorPasswordResetDto
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }
        
        [JsonProperty(PropertyName = "password_text", Required = Required.Always)]
        public string PasswordText { get; set; }
    }
}
