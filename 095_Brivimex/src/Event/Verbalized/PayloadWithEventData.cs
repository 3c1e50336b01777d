/*
 * Pairs event data, serialized under the shared EventData.ElementName key, with a typed payload
 * handled by a custom converter.
 */
using Newtonsoft.Json;
using System.Json.Serialization;

namespace Brivimex.Event.Verbalized
{
    public class PayloadWithEventData
    {
        [JsonProperty(PropertyName = EventData.ElementName)]
        public EventData EventData { get; set; }
    }

    [JsonConverter(typeof(PayloadWithEventDataJsonConverter))]
    public class PayloadWithEventData<T> : PayloadWithEventData
    {
        public T Payload { get; set; }
    }
}
