/*
 * Reply to queues_delete returns queue DTOs in the generic item-list envelope.
 */
namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queues_delete")]
    public class MqttQueuesDeleteResponse : EntityItems<MqttQueueDto> { }
}
