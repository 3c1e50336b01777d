/*
 * Reply to queues_get_by_correlation_data returns a list of full queue DTOs.
 */
namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queues_get_by_correlation_data")]
    public class MqttQueuesGetByCorrelationDataResponse : EntityItems<MqttQueueDto> { }
}
