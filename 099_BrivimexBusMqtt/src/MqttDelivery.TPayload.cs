/*
 * A delivery whose typed Payload property hides the base JObject Payload.
 */
namespace Brivimex.Bus.Mqtt
{
    public class MqttDelivery<TPayload> : MqttDelivery
    {
        public TPayload  Payload    { get; set; }
    }
}
