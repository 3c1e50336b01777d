/*
 * Declares the consumer endpoint, which sits beneath a queue's address, with a localized title and
 * description. It offers one command, queue delivery, which requires an argument.
 */
using Brivimex.API;
using Brivimex.Service.MqttQueue.Resources;


namespace Brivimex.Service.MqttQueue {
    using Commands;


    [ApiEndpoint(MqttQueueConsumerAPI.Name, MqttQueueConsumerAPI.SignatureBase)]
    [MqttQueueConsumerAPI.Title, MqttQueueConsumerAPI.Description]
    public abstract class MqttQueueConsumerAPI {

        public const string Name = "mqtt_queue_consumer";

        public const string DetailsPart = "consumer";

        /// <summary>
        /// Adds DetailsPart after the {queue_name} placeholder, so the result is
        /// "/sys/queues//{queue_name}/consumer", and a change to DetailsPart moves the endpoint.
        /// </summary>
        public const string SignatureBase = "/sys/queues//{queue_name}/" + DetailsPart;

        public static readonly EndpointSignature Signature = SignatureBase;


        public class TitleAttribute : TitleLocalizedAttribute {

            public TitleAttribute() : base(typeof(MqttQueueConsumerAPITitle)) {
            }
        }

        public class DescriptionAttribute : DescriptionLocalizedAttribute {

            public DescriptionAttribute() : base(typeof(MqttQueueConsumerAPIDescription)) {
            }
        }


        [ApiCommands]
        public abstract class Commands {

            [ApiArgument(typeof(MqttQueueDeliverArguments), false)]
            [Title, Description]
            public const string QueueDeliver = "queue_deliver";

        }
    }
}
