/*
 * Describes the node_manager API endpoint purely through constants and attributes. Each command
 * name is paired with its argument and return types, and each event name with its payload type and
 * categories. The nested Commands and Events classes hold only these string constants, so the
 * attribute metadata carries the whole contract. Bare Title and Description markers take their
 * text from the NodeAPITitle and NodeAPIDescription resources, whose keys match the constant
 * names, such as NodesList.
 */
namespace Brivimex.Segment.Service.Storage.Node;

using API;
using API.Commands;
using Commands;
using Segment.Service.Storage.Node.Resources;
using Event;
using Event.Verbalized;
using Events;
using API.Events;

[ApiEndpoint(Name, SignatureBase)]
[Title] [Description] // ВНИМАНИЕ: Локализацию не удалять! Используются в генераторе кода.
public abstract class NodeAPI
{
    /// <summary>
    /// Endpoint name passed to the ApiEndpoint attribute above, so the endpoint name and this
    /// constant stay in step.
    /// </summary>
    public const string Name = "node_manager";
    public const string SignatureBase = "/scheme/node";
    /// <summary>
    /// Static copy of SignatureBase as an EndpointSignature, assigned straight from the string
    /// constant.
    /// </summary>
    public static readonly EndpointSignature Signature = SignatureBase;

    // ----  Commands -------------------------------------------------------------------------------------------------

    [ApiCommands]
    public abstract class Commands
    {
        /// <summary>
        /// Takes no ApiArgument, unlike the node commands, and titles itself from the shared
        /// BaseAPITitle resource instead of the node resources.
        /// </summary>
        [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
        [global::System.TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
        public const string FilterSchemaGet = "filter_schema_get";

        /// <summary>
        /// Only this command passes true as the second ApiArgument value; the get, query and change
        /// commands give just the type.
        /// </summary>
        [ApiArgument(typeof(NodesListArguments), true)]
        [ApiReturn(typeof(NodesListResponse))]
        [Title] [Description] // ВНИМАНИЕ: Локализацию не удалять!
        public const string NodesList = "nodes_list";

        [ApiArgument(typeof(NodesGetArguments))]
        [ApiReturn(typeof(NodesGetResponse))]
        [Title] [Description] // ВНИМАНИЕ: Локализацию не удалять!
        public const string NodesGet = "nodes_get";

        [ApiArgument(typeof(NodesQueryArguments))]
        [ApiReturn(typeof(NodesQueryResponse))]
        [Title] [Description] // ВНИМАНИЕ: Локализацию не удалять!
        public const string NodesQuery = "nodes_query";

        [ApiArgument(typeof(NodesQueryQlArguments))]
        [ApiReturn(typeof(NodesQueryQlResponse))]
        [Title] [Description] // ВНИМАНИЕ: Локализацию не удалять!
        public const string NodesQueryQl = "nodes_query_ql";

        [ApiArgument(typeof(NodesDiscoverArguments))]
        [ApiReturn(typeof(NodesDiscoverResponse))]
        [Title] [Description]
        public const string NodesDiscover = "nodes_discover";

        [ApiArgument(typeof(NodesRegisterArguments))]
        [ApiReturn(typeof(NodesRegisterResponse))]
        [Title] [Description]
        public const string NodesRegister = "nodes_register";

        [ApiArgument(typeof(NodesUnregisterArguments))]
        [ApiReturn(typeof(NodesUnregisterResponse))]
        [Title] [Description] // ВНИМАНИЕ: Локализацию не удалять!
        public const string NodesUnregister = "nodes_unregister";

        [ApiArgument(typeof(NodesModifyArguments))]
        [ApiReturn(typeof(NodesModifyResponse))]
        [Title] [Description]
        public const string NodesModify = "nodes_modify";

        /// <summary>
        /// Scope commands reuse the generic EntitiesScopes argument and response types and the
        /// shared BaseAPITitle, so they carry no node-specific text.
        /// </summary>
        [ApiArgument(typeof(EntitiesScopesGetArguments))]
        [ApiReturn(typeof(EntitiesScopesGetResponse))]
        [global::System.TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
        public const string ScopesGet = "scopes_get";

        [ApiArgument(typeof(EntitiesScopesSetArguments))]
        [ApiReturn(typeof(EntitiesScopesSetResponse))]
        [global::System.TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
        public const string ScopesSet = "scopes_set";
    }

    // ----  Events ---------------------------------------------------------------------------------------------------

    [ApiEvents]
    public abstract class Events
    {
        /// <summary>
        /// Each event here has both the NODES and CHANGES categories and is marked verbalized; this
        /// constant equals the Name attribute on NodesRegisteredEvent.
        /// </summary>
        [ApiReturn(typeof(NodesRegisteredEvent))]
        [Title] [Description]
        [EventCategory(EventCategoryType.NODES)]
        [EventCategory(EventCategoryType.CHANGES)]
        [EventIsVerbalized]
        public const string NodesRegistered = "nodes_registered";

        [ApiReturn(typeof(NodesModifiedEvent))]
        [Title] [Description]
        [EventCategory(EventCategoryType.NODES)]
        [EventCategory(EventCategoryType.CHANGES)]
        [EventIsVerbalized]
        public const string NodesModified = "nodes_modified";

        [ApiReturn(typeof(NodesUnregisteredEvent))]
        [Title] [Description]
        [EventCategory(EventCategoryType.NODES)]
        [EventCategory(EventCategoryType.CHANGES)]
        [EventIsVerbalized]
        public const string NodesUnregistered = "nodes_unregistered";

        /// <summary>
        /// Scope changes reuse EntityScopesModifiedEvent and the shared title resource, yet keep
        /// the same categories as the node events.
        /// </summary>
        [ApiReturn(typeof(EntityScopesModifiedEvent))]
        [global::System.TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
        [EventCategory(EventCategoryType.NODES)]
        [EventCategory(EventCategoryType.CHANGES)]
        [EventIsVerbalized]
        public const string ScopesModified = "scopes_modified";
    }

    /// <summary>
    /// Binds the bare [Title] markers in the nested classes to the NodeAPITitle resource, so they
    /// need no argument.
    /// </summary>
    public class TitleAttribute: global::System.TitleLocalizedAttribute { public TitleAttribute(): base(typeof(NodeAPITitle)) {} }
    /// <summary>
    /// Same binding for [Description], pointing at NodeAPIDescription.
    /// </summary>
    public class DescriptionAttribute: global::System.DescriptionLocalizedAttribute { public DescriptionAttribute(): base(typeof(NodeAPIDescription)) {} }
}
