namespace Brivimex.Segment.Service.Storage.Operator.Events {
    using Newtonsoft.Json;
    using Brivimex.Segment.Service.Storage.Operator.Dto;
    using Brivimex.Service.MqttBroker;
    
    /// <summary>
    /// TITLE: OperatorDisconnected
    /// </summary>
    [Name("operator_disconnected")]
    public class OperatorDisconnectedEvent {
        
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
        
        /// <summary>
        /// TITLE: State
        /// </summary>
        [JsonRequired]
        [JsonProperty(PropertyName="state")]
        public MqttClientConnectionDisconnectType State { get; set; }
    }
}
