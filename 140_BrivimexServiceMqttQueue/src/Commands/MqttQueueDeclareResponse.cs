/*
 * Reply to queue_declare wraps one queue DTO in the generic single-item envelope.
 */
namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_declare")]
    public class MqttQueueDeclareResponse : EntityItem<MqttQueueDto> { }
}
