/*
 * Describes a client connection. The remote IP endpoint and the MQTT protocol version are
 * Required.Always, while the user properties are an optional list of name-value pairs that may be
 * null.
 */
using System.Collections.Generic;
using System.Net;
using MQTTnet.Formatter;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Operator.Dto
{
    public class ConnectionInformation
    {
        [JsonProperty(PropertyName = "remote_endpoint", Required = Required.Always)]
        public IPEndPoint RemoteEndpoint { get; set; }
        
        [JsonProperty(PropertyName = "protocol_version", Required = Required.Always)]
        public MqttProtocolVersion ProtocolVersion { get; set; }
        
        [JsonProperty(PropertyName = "user_properties")]
        public List<NameValuePair<string>> UserProperties { get; set; }   
    }
}
