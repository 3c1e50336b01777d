/*
 * Declares the per-service endpoint "service", whose signature carries a {name} placeholder, using
 * the same constants-and-attributes pattern as the scm endpoint. Get and InstancesGet declare only
 * a response type. Modify, Start and Stop also name argument types, with Start and Stop passing
 * true as the second ApiArgument value and Modify passing false. Only the Modified event is
 * categorized and verbalized; the four instance events carry just a payload type and their titles.
 */
using Brivimex.API;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Validation;

namespace Brivimex.Service.Scm.Service
{
    [ApiEndpoint(Name, SignatureBase)]
    [ServiceAPI.Title]
    [ServiceAPI.Description]
    public abstract class ServiceAPI
    {
        public const string Name = "service";

        public const string SignatureBase = "/sys/svc//{name}";

        public static readonly EndpointSignature Signature = SignatureBase;

        public class TitleAttribute : System.TitleLocalizedAttribute
        {
            public TitleAttribute() :
                base(typeof(Resources.ServiceAPITitle)) { }
        }

        public class DescriptionAttribute : System.DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() :
                base(typeof(Resources.ServiceAPIDescription)) { }
        }

        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Service.Commands names the namespace of the request and response types; a bare
            /// Commands here would bind to this nested class.
            /// </summary>
            [ApiReturn(typeof(Service.Commands.GetResponse))]
            [Title, Description]
            public const string Get = "get";

            [ApiReturn(typeof(Service.Commands.InstancesGetResponse))]
            [Title, Description]
            public const string InstancesGet = "instances_get";

            [ApiArgument(typeof(Service.Commands.ModifyArguments), false)]
            [ApiReturn(typeof(Service.Commands.ModifyResponse))]
            [Title, Description]
            public const string Modify = "modify";

            [ApiArgument(typeof(Service.Commands.StartArguments), true)]
            [ApiReturn(typeof(Service.Commands.StartResponse))]
            [Title, Description]
            public const string Start = "start";

            [ApiArgument(typeof(Service.Commands.StopArguments), true)]
            [ApiReturn(typeof(Service.Commands.StopResponse))]
            [Title, Description]
            public const string Stop = "stop";
        }

        [ApiEvents]
        public abstract class Events
        {
            /// <summary>
            /// Its payload pairs the current and previous ServiceDto, the same as the Modify
            /// command's response.
            /// </summary>
            [ApiReturn(typeof(Service.Events.ModifiedEvent))]
            [Title, Description]
            [EventCategory(EventCategoryType.Data)]
            [EventCategory(EventCategoryType.Operational)]
            [EventIsVerbalized]
            public const string Modified = "modified";

            /// <summary>
            /// Unlike the scm endpoint's instance events, this one and the three below declare no
            /// EventCategory and no EventIsVerbalized.
            /// </summary>
            [ApiReturn(typeof(Service.Events.InstanceStartedEvent))]
            [Title, Description]
            public const string InstanceStarted = "instance_started";

            [ApiReturn(typeof(Service.Events.InstanceCrashedEvent))]
            [Title, Description]
            public const string InstanceCrashed = "instance_crashed";

            [ApiReturn(typeof(Service.Events.InstanceExitedEvent))]
            [Title, Description]
            public const string InstanceExited = "instance_exited";

            [ApiReturn(typeof(Service.Events.InstanceStoppedEvent))]
            [Title, Description]
            public const string InstanceStopped = "instance_stopped";
        }
    }
}
