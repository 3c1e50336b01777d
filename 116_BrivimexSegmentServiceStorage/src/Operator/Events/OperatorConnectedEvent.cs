namespace Brivimex.Segment.Service.Storage.Operator.Events {
    using Newtonsoft.Json;
    using Brivimex.Segment.Service.Storage.Operator.Dto;
    
    /// <summary>
    /// TITLE: OperatorConnected
    /// </summary>
    [Name("operator_connected")]
    public class OperatorConnectedEvent {
        
        /// <summary>
        /// TITLE: Operator
        /// </summary>
        [JsonRequired]
        [JsonProperty(PropertyName="operator")]
        public OperatorDigestDto Operator { get; set; }
        
        /// <summary>
        /// TITLE: Connection information
        /// </summary>
        [JsonRequired]
        [JsonProperty(PropertyName="connection_information")]
        public ConnectionInformation ConnectionInformation { get; set; }
    }
}
