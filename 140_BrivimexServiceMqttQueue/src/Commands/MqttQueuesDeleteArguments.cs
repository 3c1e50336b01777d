/*
 * Request for queues_delete selects queues by name through the EntityNames base.
 */
namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queues_delete")]
    public class MqttQueuesDeleteArguments : EntityNames { }
}
