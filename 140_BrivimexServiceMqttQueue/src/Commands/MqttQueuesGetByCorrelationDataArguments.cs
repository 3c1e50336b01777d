/*
 * Request for queues_get_by_correlation_data inherits its lookup fields from EntityCorrelationData
 * unchanged.
 */
namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queues_get_by_correlation_data")]
    public class MqttQueuesGetByCorrelationDataArguments : EntityCorrelationData { }
}
