namespace Brivimex.Segment.Service.Storage.Operator.Events {
    using global::System.ComponentModel.DataAnnotations;
    using global::System.Net;    
    using global::System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Brivimex;
    using Brivimex.Authentication;
    
    /// <summary>
    /// TITLE: OperatorAuthenticationFailed
    /// </summary>
    [Name("operator_authentication_failed")]
    public class OperatorAuthenticationFailedEvent {
        
        /// <summary>
        /// TITLE: Name
        /// </summary>
        [JsonRequired]
        [JsonProperty(PropertyName="name")]
        public string Name { get; set; }
        
        /// <summary>
        /// TITLE: Operator ID
        /// </summary>
        [JsonProperty(PropertyName="operator_id")]
        public string OperatorId { get; set; }
        
        /// <summary>
        /// TITLE: Endpoint
        /// </summary>
        [JsonProperty(PropertyName="endpoint")]
        public IPEndPoint Endpoint { get; set; }
        
        /// <summary>
        /// TITLE: Reasons
        /// </summary>
        [JsonProperty(PropertyName="reasons")]
        public HashSet<AuthenticationReasonType> Reasons { get; set; }
    }
}
