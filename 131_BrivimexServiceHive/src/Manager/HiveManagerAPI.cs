using System.Diagnostics.CodeAnalysis;
using Brivimex.API;
using Brivimex.Service.Hive.Manager.Commands;
using Brivimex.Service.Hive.Manager.Events;
using Brivimex.Service.Hive.Manager.Resources;

namespace Brivimex.Service.Hive.Manager
{
    /// <summary>   API for managing the hive service. </summary>
    [ApiEndpoint(Name, SignatureBase)]
    [HiveManagerAPI.Title]
    [HiveManagerAPI.Description]
    public abstract class HiveManagerAPI
    {
        /// <summary>   The API name. </summary>
        public const string Name = "hive";

        // @formatter:off
        /// <summary>   The API signature base. </summary>
        public const string SignatureBase = "/sys/hive";

        /// <summary>   Prefix for node information topics. </summary>
        public const string NodeInfoNamespace = "hive";

        /// <summary>   The topic this information. </summary>
        public const string TopicThisInfo = $"$brivimex/{NodeInfoNamespace}/this";
        // @formatter:on

        /// <summary>   The API signature. </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        /// <summary>   Localized title of the API. </summary>
        [ExcludeFromCodeCoverage]
        public class TitleAttribute : TitleLocalizedAttribute
        {
            /// <summary>   Initializes a new instance of the <see cref="TitleAttribute"/> class. </summary>
            public TitleAttribute()
                : base(typeof(HiveManagerAPITitle))
            {
            }
        }

        /// <summary>   Localized description of the API. </summary>
        [ExcludeFromCodeCoverage]
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            /// <summary>   Initializes a new instance of the <see cref="DescriptionAttribute"/> class. </summary>
            public DescriptionAttribute()
                : base(typeof(HiveManagerAPIDescription))
            {
            }
        }

        /// <summary>   API commands for hive management. </summary>
        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>   API command to discover nodes in the network. </summary>
            [ApiArgument(typeof(NodesDiscoverArguments))]
            [ApiReturn(typeof(NodesDiscoverResponse))]
            [Title]
            [Description]
            public const string NodesDiscover = "nodes_discover";

            /// <summary>   API command to probe a node in the network. </summary>
            [ApiArgument(typeof(NodesProbeArguments))]
            [ApiReturn(typeof(NodesProbeResponse))]
            [Title]
            [Description]
            public const string NodesProbe = "nodes_probe";

            /// <summary>   API command to list the registered nodes. </summary>
            [ApiArgument(typeof(NodesListArguments), isOptional: true)]
            [ApiReturn(typeof(NodesListResponse))]
            [Title]
            [Description]
            public const string NodesList = "nodes_list";

            /// <summary>   API command to get information about this node. </summary>
            [ApiReturn(typeof(NodeThisGetResponse))]
            [Title]
            [Description]
            public const string NodeThisGet = "node_this_get";

            /// <summary>   API command to get information about a node by name. </summary>
            [ApiArgument(typeof(NodesGetArguments))]
            [ApiReturn(typeof(NodesGetResponse))]
            [Title]
            [Description]
            public const string NodesGet = "nodes_get";

            /// <summary>   API command to get information about nodes by ID. </summary>
            [ApiArgument(typeof(NodesGetByIDsArguments))]
            [ApiReturn(typeof(NodesGetByIDsResponse))]
            [Title]
            [Description]
            public const string NodesGetByIDs = "nodes_get_by_ids";

            /// <summary>   API command to get information about nodes by their address. </summary>
            [ApiArgument(typeof(NodesGetByAddressesArguments))]
            [ApiReturn(typeof(NodesGetByAddressesResponse))]
            [Title]
            [Description]
            public const string NodesGetByAddresses = "nodes_get_by_addresses";

            /// <summary>   API command to get information about nodes by categories. </summary>
            [ApiArgument(typeof(NodesGetByCategoriesArguments))]
            [ApiReturn(typeof(NodesGetByCategoriesResponse))]
            [Title]
            [Description]
            public const string NodesGetByCategories = "nodes_get_by_categories";

            /// <summary>   API command to get information about nodes by correlation data. </summary>
            [ApiArgument(typeof(NodesGetByCorrelationDataArguments))]
            [ApiReturn(typeof(NodesGetByCorrelationDataResponse))]
            [Title]
            [Description]
            public const string NodesGetByCorrelationData = "nodes_get_by_correlation_data";

            /// <summary>   API command for performing advanced queries. </summary>
            [ApiArgument(typeof(NodesQueryArguments))]
            [ApiReturn(typeof(NodesQueryResponse))]
            [Title]
            [Description]
            public const string NodesQuery = "nodes_query";

            /// <summary>   API command to register a new node. </summary>
            [ApiArgument(typeof(NodesRegisterArguments))]
            [ApiReturn(typeof(NodesRegisterResponse))]
            [Title]
            [Description]
            public const string NodesRegister = "nodes_register";

            /// <summary>   API command to modify existing nodes. </summary>
            [ApiArgument(typeof(NodesModifyArguments))]
            [ApiReturn(typeof(NodesModifyResponse))]
            [Title]
            [Description]
            public const string NodesModify = "nodes_modify";

            /// <summary>   API command to unregister nodes. </summary>
            [ApiArgument(typeof(NodesUnregisterArguments))]
            [ApiReturn(typeof(NodesUnregisterResponse))]
            [Title]
            [Description]
            public const string NodesUnregister = "nodes_unregister";
        }

        /// <summary>   API events for hive management. </summary>
        [ApiEvents]
        public abstract class Events
        {
            /// <summary>   API event for when a new node has been registered. </summary>
            [ApiReturn(typeof(NodesRegisteredEvent))]
            [Title]
            [Description]
            public const string NodesRegistered = "nodes_registered";

            /// <summary>   API event for when a node has been modified. </summary>
            [ApiReturn(typeof(NodesModifiedEvent))]
            [Title]
            [Description]
            public const string NodesModified = "nodes_modified";

            /// <summary>   API event for when a node has been unregistered. </summary>
            [ApiReturn(typeof(NodesUnregisteredEvent))]
            [Title]
            [Description]
            public const string NodesUnregistered = "nodes_unregistered";

            /// <summary>   API event for when a node has been connected. </summary>
            [ApiReturn(typeof(NodeConnectedEvent))]
            [Title]
            [Description]
            public const string NodeConnected = "node_connected";

            /// <summary>   API event for when a node has been disconnected. </summary>
            [ApiReturn(typeof(NodeDisconnectedEvent))]
            [Title]
            [Description]
            public const string NodeDisconnected = "node_disconnected";
        }
    }
}
