/*
 * Declares the "service_instance" endpoint at "/svc/{name_instance}", exposing one command, one
 * event and one state. Stop declares neither an argument nor a response type. The StateChanged
 * event and the State entry both use a nullable ServiceInstanceState, so null is a declared value
 * for each, and both take their title from the shared BaseAPITitle resource.
 */
using Brivimex.API;

namespace Brivimex.Service.Scm.ServiceInstance
{
    [ApiEndpoint(Name, SignatureBase)]
    [ServiceInstanceAPI.Title]
    [ServiceInstanceAPI.Description]
    public abstract class ServiceInstanceAPI
    {
        public const string Name = "service_instance";

        public const string SignatureBase = "/svc/{name_instance}";

        public static readonly EndpointSignature Signature = SignatureBase;

        public class TitleAttribute : System.TitleLocalizedAttribute
        {
            public TitleAttribute() :
                base(typeof(Resources.ServiceInstanceAPITitle)) { }
        }

        public class DescriptionAttribute : System.DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() :
                base(typeof(Resources.ServiceInstanceAPITitle)) { }
        }

        [ApiCommands]
        public abstract class Commands
        {
            [Title, Description]
            public const string Stop = "stop";
        }

        [ApiEvents]
        public abstract class Events
        {
            /// <summary>
            /// Qualified as API.Events and ServiceInstance.States because bare Events and States
            /// would bind to the nested classes of this endpoint.
            /// </summary>
            [ApiReturn(typeof(API.Events.StateChangedEvent<ServiceInstance.States.ServiceInstanceState?>))]
            [System.TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            public const string StateChanged = "state_changed";
        }

        [ApiStates]
        public abstract class States
        {
            [ApiReturn(typeof(ServiceInstance.States.ServiceInstanceState?))]
            [System.TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            public const string State = "state";
        }
    }
}
