/*
 * Arguments of queue_declare reuse the declare DTO unchanged, adding only the command name.
 */
namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_declare")]
    public class MqttQueueDeclareArguments : MqttQueueDeclareDto { }
}
