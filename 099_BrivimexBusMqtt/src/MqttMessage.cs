/*
 * A message made of a header and an untyped JSON payload, plus header-derived flags that are kept
 * out of JSON.
 */
using System.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Bus.Mqtt
{
    [Name("message")]
    public class MqttMessage
    {
        [JsonProperty(PropertyName = "Header" )] public MqttMessageHeader Header     { get; set; } = new MqttMessageHeader();
        [JsonProperty(PropertyName = "Payload")] public JObject          Payload    { get; set; }

        /// <summary>
        /// A request needs both a non-blank ID and a non-blank ReplyTo, so a header with ReplyTo
        /// but no ID is not treated as a request.
        /// </summary>
        [JsonIgnore] public bool IsReplyRequested       => Header.ID .IsNotNullOrWhitespace() && Header.ReplyTo    .IsNotNullOrWhitespace();
        [JsonIgnore] public bool IsProgressRequested    => Header.ID .IsNotNullOrWhitespace() && Header.ProgressTo .IsNotNullOrWhitespace();
        [JsonIgnore] public bool IsResponseOrProgress   => Header.CorrelationID               .IsNotNullOrWhitespace();

        [JsonIgnore] public bool HasHeader => Header  .IsNotNull();
        [JsonIgnore] public bool HasPayload=> Payload .IsNotNull();

        public static MqttMessage Empty { get; } = new MqttMessage();
    }
}
