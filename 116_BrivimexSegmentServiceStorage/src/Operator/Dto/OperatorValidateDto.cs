/*
 * Defines an operator record with the same fields as OperatorDto except the last login date. Here
 * no property is marked required, so partial JSON still deserializes, with null for absent
 * references and dates and false for an absent active flag.
 */
using System;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using Brivimex.Subject;

namespace Brivimex.Segment.Service.Storage.Operator.Dto
{
    public class OperatorValidateDto
    {
        [JsonProperty(PropertyName = "blocked_until_date")]
        public DateTime? BlockedUntilDate { get; set; }
        
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        
        [JsonProperty(PropertyName = "login")]
        public string Login { get; set; }
        
        [JsonProperty(PropertyName = "is_active")]
        public bool IsActive { get; set; }
        
        [JsonProperty(PropertyName = "password_text")]
        public string PasswordText { get; set; }
        
        [JsonProperty(PropertyName = "password_change_date")]
        public DateTime? PasswordChangeDate { get; set; }
        
        [JsonProperty(PropertyName = "operator_group")]
        public OperatorGroupDigestDto OperatorGroup { get; set; }
        
        [JsonProperty(PropertyName = "subject")]
        public SubjectDigestDto Subject { get; set; }   
        
        /// <summary>
        /// As in OperatorDto, BlockDate is JsonIgnore, so it is never written to JSON and never
        /// read from it.
        /// </summary>
        [JsonIgnore]
        public DateTime? BlockDate { get; set; }
    }
}
