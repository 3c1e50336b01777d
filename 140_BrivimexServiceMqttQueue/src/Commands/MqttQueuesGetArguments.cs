/*
 * Request for queues_get names the queues to fetch through the EntityNames base.
 */
namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queues_get")]
    public class MqttQueuesGetArguments : EntityNames { }
}
