/*
 * Request for queue_dequeue_rollback carries ulong item identifiers, like the commit request.
 */
namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_dequeue_rollback")]
    public class MqttQueueDequeueRollbackArguments : EntityIDs<ulong> { }
}
