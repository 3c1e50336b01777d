/*
 * Declares the per-queue API endpoint and the names of its commands, events and state as string
 * constants. Attributes on each constant bind its argument type, whether that argument is
 * optional, its return or payload type, and its localized title and description. The nested Title
 * and Description attribute classes point localized text lookup at this endpoint's own resource
 * types. The endpoint is addressed through a signature that holds a {name} placeholder.
 */
using Brivimex.API;
using Brivimex.API.Resources;
using Brivimex.Service.MqttQueue.Events;
using Brivimex.Service.MqttQueue.Resources;


namespace Brivimex.Service.MqttQueue {
    using Commands;


    [ApiEndpoint(MqttQueueAPI.Name, MqttQueueAPI.SignatureBase)]
    [MqttQueueAPI.Title, MqttQueueAPI.Description]
    public abstract class MqttQueueAPI {

        public const string Name = "mqtt_queue";

        /// <summary>
        /// The {name} segment is a placeholder within the endpoint signature, not literal text.
        /// </summary>
        public const string SignatureBase = "/sys/queues//{name}";

        /// <summary>
        /// Built from the same string as SignatureBase through EndpointSignature's conversion from
        /// string.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;


        /// <summary>
        /// Applied to the endpoint as [MqttQueueAPI.Title], so its title text comes from the
        /// MqttQueueAPITitle resource type.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute {

            public TitleAttribute() : base(typeof(MqttQueueAPITitle)) {
            }
        }

        /// <summary>
        /// Works the same way as TitleAttribute, but reads its text from MqttQueueAPIDescription.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute {

            public DescriptionAttribute() : base(typeof(MqttQueueAPIDescription)) {
            }
        }


        [ApiCommands]
        public abstract class Commands {

            /// <summary>
            /// Has no ApiArgument attribute, so the command takes no argument and only returns the
            /// response type.
            /// </summary>
            [ApiReturn(typeof(MqttQueueInformationGetResponse))]
            [Title, Description]
            public const string QueueInformationGet = "queue_information_get";

            /// <summary>
            /// The argument is optional for peek, dequeue and uncommitted dequeue only, whose
            /// fields all have defaults; the other commands need theirs.
            /// </summary>
            [ApiArgument(typeof(MqttQueuePeekArguments), true)]
            [ApiReturn(typeof(MqttQueuePeekResponse))]
            [Title, Description]
            public const string QueuePeek = "queue_peek";

            [ApiArgument(typeof(MqttQueueDequeueArguments), true)]
            [ApiReturn(typeof(MqttQueueDequeueResponse))]            
            [Title, Description]
            public const string QueueDequeue = "queue_dequeue";

            [ApiArgument(typeof(MqttQueueDequeueUncommittedArguments), true)]
            [ApiReturn(typeof(MqttQueueDequeueUncommittedResponse))]            
            [Title, Description]
            public const string QueueDequeueUncommitted = "queue_dequeue_uncommitted";

            /// <summary>
            /// Commit and the commands below it pass false to ApiArgument, so their arguments are
            /// required.
            /// </summary>
            [ApiArgument(typeof(MqttQueueDequeueCommitArguments), false)]
            [ApiReturn(typeof(MqttQueueDequeueCommitResponse))]            
            [Title, Description]
            public const string QueueDequeueCommit = "queue_dequeue_commit";

            [ApiArgument(typeof(MqttQueueDequeueRollbackArguments), false)]
            [ApiReturn(typeof(MqttQueueDequeueRollbackResponse))]            
            [Title, Description]
            public const string QueueDequeueRollback = "queue_dequeue_rollback";

            [ApiArgument(typeof(MqttQueueConsumeArguments), false)]
            [ApiReturn(typeof(MqttQueueConsumeResponse))]
            [Title, Description]
            public const string QueueConsume = "queue_consume";

            [ApiArgument(typeof(MqttQueueConsumeCancelArguments), false)]
            [ApiReturn(typeof(MqttQueueConsumeCancelResponse))]
            [Title, Description]
            public const string QueueConsumeCancel = "queue_consume_cancel";

            /// <summary>
            /// Like QueueInformationGet, purge declares no argument.
            /// </summary>
            [ApiReturn(typeof(MqttQueuePurgeResponse))]
            [Title, Description]
            public const string QueuePurge = "queue_purge";

        }


        /// <summary>
        /// Each constant names an event, and ApiReturn gives the type of its payload.
        /// </summary>
        [ApiEvents]
        public abstract class Events {

            /// <summary>
            /// Takes its title from the shared BaseAPITitle resource rather than this endpoint's,
            /// and declares no description.
            /// </summary>
            [ApiReturn(typeof(EntityModification<MqttQueueState?>))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string StateChanged = "state_changed";


            [ApiReturn(typeof(MqttQueueConsumerAttachedEvent))]
            [Title, Description]
            public const string QueueConsumerAttached = "queue_consumer_attached";

            [ApiReturn(typeof(MqttQueueConsumerDetachedEvent))]
            [Title, Description]
            public const string QueueConsumerDetached = "queue_consumer_detached";

            [ApiReturn(typeof(MqttQueuePurgedEvent))]
            [Title, Description]
            public const string QueuePurged = "queue_purged";
        }


        /// <summary>
        /// Carries no ApiCommands or ApiEvents attribute; its one constant gives the nullable
        /// MqttQueueState type as the state's value.
        /// </summary>
        public abstract class States {

            [ApiReturn(typeof(MqttQueueState?))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string State = "state";
        }
    }
}
