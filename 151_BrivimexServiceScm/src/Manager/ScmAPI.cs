/*
 * Describes the scm endpoint, registered as "scm" at "/sys/svc", entirely through constants and
 * attributes, with no runtime logic. Each constant in Commands is a command name whose ApiArgument
 * and ApiReturn attributes give the request and response types the API layer pairs with it. Each
 * constant in Events is an event name whose ApiReturn gives its payload type, with EventCategory
 * and EventIsVerbalized markers alongside. The nested TitleAttribute and DescriptionAttribute tie
 * the endpoint, and through the bare [Title, Description] markers every command and event, to
 * localized resource types.
 */
using Brivimex.API;
using Brivimex.Event;
using Brivimex.Event.Verbalized;

namespace Brivimex.Service.Scm.Manager
{
    /// <summary>
    /// Both arguments are the constants declared below, so editing Name or SignatureBase changes
    /// what this attribute registers.
    /// </summary>
    [ApiEndpoint(Name, SignatureBase)]
    [ScmAPI.Title]
    [ScmAPI.Description]
    public abstract class ScmAPI
    {
        public const string Name = "scm";

        public const string SignatureBase = "/sys/svc";

        /// <summary>
        /// Built from SignatureBase through the conversion from string that EndpointSignature
        /// provides, so the path here and in the attribute always match.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        /// <summary>
        /// Nested here so that the bare [Title] on each constant below resolves to this class,
        /// since C# name lookup searches enclosing classes before namespaces; its text comes from
        /// the ScmAPITitle resource type.
        /// </summary>
        public class TitleAttribute : System.TitleLocalizedAttribute
        {
            public TitleAttribute() :
                base(typeof(Resources.ScmAPITitle)) { }
        }

        /// <summary>
        /// Plays the same role as TitleAttribute for the bare [Description] markers, reading from
        /// the ScmAPIDescription resource type.
        /// </summary>
        public class DescriptionAttribute : System.DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() :
                base(typeof(Resources.ScmAPIDescription)) { }
        }

        /// <summary>
        /// Abstract and made only of constants, so it cannot be instantiated; its attributes carry
        /// all of the command metadata.
        /// </summary>
        [ApiCommands]
        public abstract class Commands 
        {
            /// <summary>
            /// Types are qualified as Manager.Commands because a bare Commands here would bind to
            /// this enclosing nested class rather than to the namespace holding the argument and
            /// response types. ServicesList is the only command in this class whose second
            /// ApiArgument value is true.
            /// </summary>
            [ApiArgument(typeof(Manager.Commands.ServicesListArguments), true)]
            [ApiReturn(typeof(Manager.Commands.ServicesListResponse))]
            [Title, Description]
            public const string ServicesList = "services_list";

            [ApiArgument(typeof(Manager.Commands.ServicesGetArguments), false)]
            [ApiReturn(typeof(Manager.Commands.ServicesGetResponse))]
            [Title, Description]
            public const string ServicesGet = "services_get";

            [ApiArgument(typeof(Manager.Commands.ServicesGetByPackagesArguments), false)]
            [ApiReturn(typeof(Manager.Commands.ServicesGetByPackagesResponse))]
            [Title, Description]
            public const string ServicesGetByPackages = "services_get_by_packages";

            [ApiArgument(typeof(Manager.Commands.ServicesGetByCategoriesArguments), false)]
            [ApiReturn(typeof(Manager.Commands.ServicesGetByCategoriesResponse))]
            [Title, Description]
            public const string ServicesGetByCategories = "services_get_by_categories";

            [ApiArgument(typeof(Manager.Commands.ServicesGetByCorrelationDataArguments), false)]
            [ApiReturn(typeof(Manager.Commands.ServicesGetByCorrelationDataResponse))]
            [Title, Description]
            public const string ServicesGetByCorrelationData = "services_get_by_correlation_data";

            [ApiArgument(typeof(Manager.Commands.ServicesQueryArguments), false)]
            [ApiReturn(typeof(Manager.Commands.ServicesQueryResponse))]
            [Title, Description]
            public const string ServicesQuery = "services_query";

            /// <summary>
            /// The one command in this class with no ApiArgument, so it declares only a response
            /// type.
            /// </summary>
            [ApiReturn(typeof(Manager.Commands.PackagesGetRegisterableResponse))]
            [Title, Description]
            public const string PackagesGetRegisterable = "packages_get_registerable";

            [ApiArgument(typeof(Manager.Commands.ServicesRegisterArguments), false)]
            [ApiReturn(typeof(Manager.Commands.ServicesRegisterResponse))]
            [Title, Description]
            public const string ServicesRegister = "services_register";

            [ApiArgument(typeof(Manager.Commands.ServicesUnregisterArguments), false)]
            [ApiReturn(typeof(Manager.Commands.ServicesUnregisterResponse))]
            [Title, Description]
            public const string ServicesUnregister = "services_unregister";

            [ApiArgument(typeof(Manager.Commands.ServicesModifyArguments), false)]
            [ApiReturn(typeof(Manager.Commands.ServicesModifyResponse))]
            [Title, Description]
            public const string ServicesModify = "services_modify";

            [ApiArgument(typeof(Manager.Commands.ServicesStartArguments), false)]
            [ApiReturn(typeof(Manager.Commands.ServicesStartResponse))]
            [Title, Description]
            public const string ServicesStart = "services_start";

            [ApiArgument(typeof(Manager.Commands.ServicesStopArguments), false)]
            [ApiReturn(typeof(Manager.Commands.ServicesStopResponse))]
            [Title, Description]
            public const string ServicesStop = "services_stop";
        }

        /// <summary>
        /// Every event here carries EventIsVerbalized; all take the Data and Operational categories
        /// except the crash and exit events, whose categories are listed on them.
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            [ApiReturn(typeof(Manager.Events.ServicesRegisteredEvent))]
            [Title, Description]
            [EventCategory(EventCategoryType.Data)]
            [EventCategory(EventCategoryType.Operational)]
            [EventIsVerbalized]
            public const string ServicesRegistered = "services_registered";

            [ApiReturn(typeof(Manager.Events.ServicesUnregisteredEvent))]
            [Title, Description]
            [EventCategory(EventCategoryType.Data)]
            [EventCategory(EventCategoryType.Operational)]
            [EventIsVerbalized]
            public const string ServicesUnregistered = "services_unregistered";

            [ApiReturn(typeof(Manager.Events.ServicesModifiedEvent))]
            [Title, Description]
            [EventCategory(EventCategoryType.Data)]
            [EventCategory(EventCategoryType.Operational)]
            [EventIsVerbalized]
            public const string ServicesModified = "services_modified";

            [ApiReturn(typeof(Manager.Events.ServiceInstanceStartedEvent))]
            [Title, Description]
            [EventCategory(EventCategoryType.Data)]
            [EventCategory(EventCategoryType.Operational)]
            [EventIsVerbalized]
            public const string ServiceInstanceStarted = "service_instance_started";

            /// <summary>
            /// Tagged Operational and Diagnostic instead of Data, unlike the register, unregister,
            /// modify, start and stop events.
            /// </summary>
            [ApiReturn(typeof(Manager.Events.ServiceInstanceCrashedEvent))]
            [Title, Description]
            [EventCategory(EventCategoryType.Operational)]
            [EventCategory(EventCategoryType.Diagnostic)]
            [EventIsVerbalized]
            public const string ServiceInstanceCrashed = "service_instance_crashed";

            /// <summary>
            /// The only event in this class with a single category, Operational.
            /// </summary>
            [ApiReturn(typeof(Manager.Events.ServiceInstanceExitedEvent))]
            [Title, Description]
            [EventCategory(EventCategoryType.Operational)]
            [EventIsVerbalized]
            public const string ServiceInstanceExited = "service_instance_exited";

            [ApiReturn(typeof(Manager.Events.ServiceInstanceStoppedEvent))]
            [Title, Description]
            [EventCategory(EventCategoryType.Data)]
            [EventCategory(EventCategoryType.Operational)]
            [EventIsVerbalized]
            public const string ServiceInstanceStopped = "service_instance_stopped";
        }
    }
}
