/*
 * Declares the queue manager endpoint at the root queue path. Its commands list, get, look up by
 * correlation data, declare and delete queues, and its events report declared and deleted queues.
 * Every command except the list takes a required argument, and each command and event names its
 * payload type and localized texts through attributes.
 */
using Brivimex.API;
using Brivimex.Service.MqttQueue.Resources;


namespace Brivimex.Service.MqttQueue {
    using Commands;
    using Events;


    [ApiEndpoint(MqttQueueManagerAPI.Name, MqttQueueManagerAPI.SignatureBase)]
    [MqttQueueManagerAPI.Title, MqttQueueManagerAPI.Description]
    public abstract class MqttQueueManagerAPI {

        public const string Name = "mqtt_queue_manager";

        /// <summary>
        /// The per-queue and consumer signatures start with this same path.
        /// </summary>
        public const string SignatureBase = "/sys/queues";

        public static readonly EndpointSignature Signature = SignatureBase;


        public class TitleAttribute : TitleLocalizedAttribute {

            public TitleAttribute() : base(typeof(MqttQueueManagerAPITitle)) {
            }
        }

        public class DescriptionAttribute : DescriptionLocalizedAttribute {

            public DescriptionAttribute() : base(typeof(MqttQueueManagerAPIDescription)) {
            }
        }


        [ApiCommands]
        public abstract class Commands {

            /// <summary>
            /// The only manager command with no ApiArgument, so it takes no argument.
            /// </summary>
            [ApiReturn(typeof(MqttQueuesListResponse))]
            [Title, Description]
            public const string QueuesList = "queues_list";

            [ApiArgument(typeof(MqttQueuesGetArguments), false)]
            [ApiReturn(typeof(MqttQueuesGetResponse))]
            [Title, Description]
            public const string QueuesGet = "queues_get";

            /// <summary>
            /// Looks queues up by the free-form JSON correlation data stored with each queue.
            /// </summary>
            [ApiArgument(typeof(MqttQueuesGetByCorrelationDataArguments), false)]
            [ApiReturn(typeof(MqttQueuesGetByCorrelationDataResponse))]
            [Title, Description]
            public const string QueuesGetByCorrelationData = "queues_get_by_correlation_data";

            /// <summary>
            /// Its argument type is separate from MqttQueueDeclareDto, which carries a default name
            /// and configuration.
            /// </summary>
            [ApiArgument(typeof(MqttQueueDeclareArguments), false)]
            [ApiReturn(typeof(MqttQueueDeclareResponse))]
            [Title, Description]
            public const string QueueDeclare = "queue_declare";

            [ApiArgument(typeof(MqttQueuesDeleteArguments), false)]
            [ApiReturn(typeof(MqttQueuesDeleteResponse))]
            [Title, Description]
            public const string QueuesDelete = "queues_delete";
        }


        /// <summary>
        /// ApiReturn on each event constant gives the payload type that subscribers receive.
        /// </summary>
        [ApiEvents]
        public abstract class Events {

            [ApiReturn(typeof(MqttQueueDeclaredEvent))]
            [Title, Description]
            public const string QueueDeclared = "queue_declared";

            [ApiReturn(typeof(MqttQueueDeletedEvent))]
            [Title, Description]
            public const string QueueDeleted = "queue_deleted";
        }
    }
}
