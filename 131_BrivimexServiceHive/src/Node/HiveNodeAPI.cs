using System.Diagnostics.CodeAnalysis;
using Brivimex.API;
using Brivimex.Service.Hive.Node.Commands;
using Brivimex.Service.Hive.Node.Events;
using Brivimex.Service.Hive.Node.Resources;
using Brivimex.Service.Hive.Node.States;

namespace Brivimex.Service.Hive.Node
{
    /// <summary>   API for managing the node service. </summary>
    [ApiEndpoint(Name, SignatureBase)]
    [HiveNodeAPI.Title]
    [HiveNodeAPI.Description]
    public abstract class HiveNodeAPI
    {
        /// <summary>   The API name. </summary>
        public const string Name = "hive_node";

        /// <summary>   The API signature base. </summary>
        public const string SignatureBase = "/hive/{name}";

        /// <summary>   The API signature. </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        /// <summary>   Localized title of the API. </summary>
        [ExcludeFromCodeCoverage]
        public class TitleAttribute : TitleLocalizedAttribute
        {
            /// <summary>   Initializes a new instance of the <see cref="TitleAttribute"/> class. </summary>
            public TitleAttribute()
                : base(typeof(HiveNodeAPITitle))
            {
            }
        }

        /// <summary>   Localized description of the API. </summary>
        [ExcludeFromCodeCoverage]
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            /// <summary>   Initializes a new instance of the <see cref="DescriptionAttribute"/> class. </summary>
            public DescriptionAttribute()
                : base(typeof(HiveNodeAPIDescription))
            {
            }
        }

        /// <summary>   API commands for node management. </summary>
        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>   API command to get the state of the node service. </summary>
            [ApiReturn(typeof(NodeGetResponse))]
            [TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            [DescriptionLocalized(typeof(API.Resources.BaseAPITitle))]
            public const string Get = "get";

            /// <summary>   API command to modify the node. </summary>
            [ApiArgument(typeof(NodeModifyArguments))]
            [ApiReturn(typeof(NodeModifyResponse))]
            [TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            [DescriptionLocalized(typeof(API.Resources.BaseAPITitle))]
            public const string Modify = "modify";
        }

        /// <summary>   API events for node management. </summary>
        [ApiEvents]
        public abstract class Events
        {
            /// <summary>   API event when the state of the node service has changed. </summary>
            [ApiReturn(typeof(API.Events.StateChangedEvent<NodeState>))]
            [TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            [Event.EventCategory(Event.EventCategoryType.State)]
            public const string StateChanged = "state_changed";

            /// <summary>   API event when the node is connected. </summary>
            [TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            [DescriptionLocalized(typeof(API.Resources.BaseAPITitle))]
            [Event.EventCategory(Event.EventCategoryType.Operational)]
            [Event.EventCategory(Event.EventCategoryType.State)]
            [Event.Verbalized.EventIsVerbalized]
            public const string Connected = "connected";

            /// <summary>   API event when the node is disconnected. </summary>
            [TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            [DescriptionLocalized(typeof(API.Resources.BaseAPITitle))]
            [Event.EventCategory(Event.EventCategoryType.Operational)]
            [Event.EventCategory(Event.EventCategoryType.State)]
            [Event.EventCategory(Event.EventCategoryType.Fault)]
            [Event.Verbalized.EventIsVerbalized]
            public const string Disconnected = "disconnected";

            /// <summary>   API event when a node has been modified. </summary>
            [ApiReturn(typeof(NodeModifiedEvent))]
            [TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            [DescriptionLocalized(typeof(API.Resources.BaseAPITitle))]
            [Event.EventCategory(Event.EventCategoryType.FileSystem)]
            [Event.EventCategory(Event.EventCategoryType.Operational)]
            [Event.Verbalized.EventIsVerbalized]
            public const string Modified = "modified";
        }

        /// <summary>   API states for node service. </summary>
        [ApiStates]
        public abstract class States
        {
            /// <summary>   API state reporting the node state. </summary>
            [ApiReturn(typeof(NodeState))]
            [TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            public const string State = "state";
        }
    }
}
