/*
 * Reply to queue_information_get is the queue DTO itself, tagged with the command name.
 */
namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_information_get")]
    public class MqttQueueInformationGetResponse : MqttQueueDto {}
}
