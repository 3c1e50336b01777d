/*
 * Reply to queues_get carries a list of full queue DTOs.
 */
namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queues_get")]
    public class MqttQueuesGetResponse : EntityItems<MqttQueueDto> { }
}
