/*
 * Event reuses the queue_declare name and wraps the declared queue's DTO.
 */
namespace Brivimex.Service.MqttQueue.Events {
    [Name("queue_declare")]
    public class MqttQueueDeclaredEvent : EntityItem<MqttQueueDto> {}
}
