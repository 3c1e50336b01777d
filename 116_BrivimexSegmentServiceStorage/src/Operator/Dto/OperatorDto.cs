/*
 * Defines the full operator record returned by the operator commands. Id, login, active flag,
 * group digest and subject digest are Required.Always. The three nullable dates and the password
 * text may be absent from the JSON and are then left null.
 */
using System;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using Brivimex.Subject;

namespace Brivimex.Segment.Service.Storage.Operator.Dto
{
    public class OperatorDto
    {
        /// <summary>
        /// The nullable DateTime lets JSON omit this date or send null without failing
        /// deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "blocked_until_date")]
        public DateTime? BlockedUntilDate { get; set; }
        
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }
        
        [JsonProperty(PropertyName = "login", Required = Required.Always)]
        public string Login { get; set; }
        
        [JsonProperty(PropertyName = "last_login_date")]
        public DateTime? LastLoginDate { get; set; }
        
        [JsonProperty(PropertyName = "is_active", Required = Required.Always)]
        public bool IsActive { get; set; }
        
        [JsonProperty(PropertyName = "password_text")]
        public string PasswordText { get; set; }
        
        [JsonProperty(PropertyName = "password_change_date")]
        public DateTime? PasswordChangeDate { get; set; }
        
        [JsonProperty(PropertyName = "operator_group", Required = Required.Always)]
        public OperatorGroupDigestDto OperatorGroup { get; set; }
        
        [JsonProperty(PropertyName = "subject", Required = Required.Always)]
        public SubjectDigestDto Subject { get; set; }   
        
        /// <summary>
        /// JsonIgnore excludes BlockDate from JSON in both directions, so it exists only on
        /// in-process instances and is null after any deserialization.
        /// </summary>
        [JsonIgnore]
        public DateTime? BlockDate { get; set; }
    }
}
