/*
 * Event shares the queues_delete name and wraps one deleted queue's DTO.
 */
namespace Brivimex.Service.MqttQueue.Events {
    [Name("queues_delete")]
    public class MqttQueueDeletedEvent : EntityItem<MqttQueueDto> { }
}
