namespace Brivimex.Segment.Service.Storage.Operator.Events {
    using global::System.ComponentModel.DataAnnotations;
    using global::System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Brivimex;
    using Brivimex.Authentication;
    using Brivimex.Segment.Service.Storage.Operator.Dto;
    
    /// <summary>
    /// TITLE: OperatorDisabled
    /// </summary>
    [Name("operator_disabled")]
    public class OperatorDisabledEvent {
        
        /// <summary>
        /// TITLE: Operator ID
        /// </summary>
        [JsonRequired]
        [JsonProperty(PropertyName="operator_id")]
        public string OperatorId { get; set; }
        
        /// <summary>
        /// TITLE: Operator login
        /// </summary>
        [JsonRequired]
        [JsonProperty(PropertyName="operator_login")]
        public string OperatorLogin { get; set; }
        
        /// <summary>
        /// TITLE: Reasons
        /// </summary>
        [JsonRequired]
        [JsonProperty(PropertyName="reasons")]
        public HashSet<AuthenticationReasonType> Reasons { get; set; }
        
        /// <summary>
        /// TITLE: Message
        /// </summary>
        [JsonProperty(PropertyName="message")]
        public string Message { get; set; }
        
        /// <summary>
        /// TITLE: Authentication attempts
        /// </summary>
        [JsonRequired]
        [JsonProperty(PropertyName="athentication_attempts")]
        public int AuthenticationAttempts { get; set; }
    }
}
