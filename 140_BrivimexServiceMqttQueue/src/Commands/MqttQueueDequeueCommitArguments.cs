/*
 * Request for queue_dequeue_commit carries ulong item identifiers through the generic ID envelope.
 */
namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_dequeue_commit")]
    public class MqttQueueDequeueCommitArguments : EntityIDs<ulong> { }
}
