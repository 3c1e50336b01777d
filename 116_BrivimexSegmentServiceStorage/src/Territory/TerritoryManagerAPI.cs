/*
 * Declares the territory manager endpoint as compile-time string names with attribute metadata. It
 * holds the endpoint name and base path, one constant per command with its argument and response
 * types, and one constant per event with its payload type and categories. No logic runs here: the
 * values are meant to be read from the attributes and referenced by name. The nested
 * TitleAttribute and DescriptionAttribute bind the bare [Title] and [Description] markers inside
 * this class to the territory resource types. Entries that take shared wording name the base
 * attribute explicitly instead.
 */
using Brivimex.API;
using Brivimex.Segment.Service.Storage.Territory.Commands;
using Brivimex.Segment.Service.Storage.Territory.Events;
using Brivimex.Segment.Service.Storage.Territory.Resources;

namespace Brivimex.Segment.Service.Storage.Territory
{
    /// <summary>
    /// Attribute arguments must be compile-time constants, so Name and SignatureBase are const,
    /// while the typed Signature below cannot appear here. The class is abstract and holds only
    /// constants and nested types, so it cannot be instantiated directly.
    /// </summary>
    [ApiEndpoint(Name, SignatureBase)]
    [Title]
    [Description]
    public abstract class TerritoryManagerAPI
    {
        /// <summary>
        /// Endpoint name passed to the attribute above, so changing it changes the registered name
        /// as well.
        /// </summary>
        public const string Name = "territory_manager";
        /// <summary>
        /// Base path, used both by the attribute above and as the source of Signature.
        /// </summary>
        public const string SignatureBase = "/scheme/territory";

        /// <summary>
        /// Built from SignatureBase through an implicit conversion from string to
        /// EndpointSignature, run once when the class is first used. It is readonly rather than
        /// const because EndpointSignature is not a constant type.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        /// <summary>
        /// This type is nested in TerritoryManagerAPI, so C# name lookup resolves every bare
        /// [Title] inside Commands and Events to it. Those entries therefore take their titles from
        /// the TerritoryAPITitle resource type.
        /// </summary>
        public class TitleAttribute : global::System.TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(TerritoryAPITitle))
            {
            }
        }

        /// <summary>
        /// Same lookup rule as TitleAttribute: each bare [Description] below takes its text from
        /// the TerritoryAPIDescription resource type.
        /// </summary>
        public class DescriptionAttribute : global::System.DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(TerritoryAPIDescription))
            {
            }
        }

        /// <summary>
        /// The value of each const is the command name, and its attributes carry the argument type,
        /// response type and texts. The second ApiArgument argument is true only for
        /// TerritoriesList and TerritoryGroupsList, and false for every other command that declares
        /// an argument.
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Names the fully qualified attribute with the shared BaseAPITitle resource instead of
            /// the nested [Title], so this generic entry gets common wording and has no
            /// [Description]. It also declares no argument type, only a return type.
            /// </summary>
            [global::System.TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [ApiReturn(typeof(Brivimex.API.Commands.EntityFilterSchemaGetResponse))] public const string FilterSchemaGet = "filter_schema_get";
            [Title] [Description] [ApiArgument(typeof(TerritoriesListArguments), true)] [ApiReturn(typeof(TerritoriesListResponse))] public const string TerritoriesList = "territories_list";
            [Title] [Description] [ApiArgument(typeof(TerritoriesGetArguments), false)] [ApiReturn(typeof(TerritoriesGetResponse))] public const string TerritoriesGet = "territories_get";
            [Title] [Description] [ApiArgument(typeof(TerritoriesBySubjectsAccessQueryArguments), false)] [ApiReturn(typeof(TerritoriesBySubjectsAccessQueryResponse))] public const string TerritoriesBySubjectsAccessQuery = "territories_by_subjects_access_query";
            [Title] [Description] [ApiArgument(typeof(TerritoriesQueryArguments), false)] [ApiReturn(typeof(TerritoriesQueryResponse))] public const string TerritoriesQuery = "territories_query";
            [Title] [Description] [ApiArgument(typeof(TerritoriesQueryQlArguments), false)] [ApiReturn(typeof(TerritoriesQueryQlResponse))] public const string TerritoriesQueryQl = "territories_query_ql";
            [Title] [Description] [ApiArgument(typeof(TerritoriesModifyArguments), false)] [ApiReturn(typeof(TerritoriesModifyResponse))] public const string TerritoriesModify = "territories_modify";
            [Title] [Description] [ApiArgument(typeof(TerritoriesDeleteArguments), false)] [ApiReturn(typeof(TerritoriesDeleteResponse))] public const string TerritoriesDelete = "territories_delete";
            [Title] [Description] [ApiArgument(typeof(TerritoryAccessPointsDetachArguments), false)] [ApiReturn(typeof(TerritoryAccessPointsDetachResponse))] public const string TerritoryAccessPointsDetach = "territory_access_points_detach";
            [Title] [Description] [ApiArgument(typeof(TerritoriesMergeArguments), false)] [ApiReturn(typeof(TerritoriesMergeResponse))] public const string TerritoriesMerge = "territories_merge";
            [Title] [Description] [ApiArgument(typeof(TerritoriesConnectArguments), false)] [ApiReturn(typeof(TerritoriesConnectResponse))] public const string TerritoriesConnect = "territories_connect";
            [Title] [Description] [ApiArgument(typeof(TerritoryGroupsAddArguments), false)] [ApiReturn(typeof(TerritoryGroupsAddResponse))] public const string TerritoryGroupsAdd = "territory_groups_add";
            [Title] [Description] [ApiArgument(typeof(TerritoryGroupsModifyArguments), false)] [ApiReturn(typeof(TerritoryGroupsModifyResponse))] public const string TerritoryGroupsModify = "territory_groups_modify";
            [Title] [Description] [ApiArgument(typeof(TerritoryGroupsDeleteArguments), false)] [ApiReturn(typeof(TerritoryGroupsDeleteResponse))] public const string TerritoryGroupsDelete = "territory_groups_delete";
            [Title] [Description] [ApiArgument(typeof(TerritoriesAddToGroupsArguments), false)] [ApiReturn(typeof(TerritoriesAddToGroupsResponse))] public const string TerritoriesAddToGroups = "territories_add_to_groups";
            [Title] [Description] [ApiArgument(typeof(TerritoriesExcludeFromGroupsArguments), false)] [ApiReturn(typeof(TerritoriesExcludeFromGroupsResponse))] public const string TerritoriesExcludeFromGroups = "territories_exclude_from_groups";
            /// <summary>
            /// Declares a return type but no ApiArgument, so no argument type is attached to this
            /// command.
            /// </summary>
            [Title] [Description] [ApiReturn(typeof(TerritoriesGroupsGetAllResponse))] public const string TerritoriesGroupsGetAll = "territories_groups_get_all";
            [Title] [Description] [ApiArgument(typeof(TerritoryGroupsListArguments), true)] [ApiReturn(typeof(TerritoryGroupsListResponse))] public const string TerritoryGroupsList = "territory_groups_list";
            [Title] [Description] [ApiArgument(typeof(TerritoriesGetByGroupsIdsArguments), false)] [ApiReturn(typeof(TerritoriesGetByGroupsIdsResponse))] public const string TerritoriesGetByGroupsIds = "territories_get_by_groups_ids";
            [Title] [Description] [ApiArgument(typeof(TerritoryGroupsGetByTerritoriesIdsArguments), false)] [ApiReturn(typeof(TerritoryGroupsGetByTerritoriesIdsResponse))] public const string TerritoryGroupsGetByTerritoriesIds = "territory_groups_get_by_territories_ids";
            [Title] [Description] [ApiArgument(typeof(TerritoriesGetByAccessPointsSignaturesArguments), false)] [ApiReturn(typeof(TerritoriesGetByAccessPointsSignaturesResponse))] public const string TerritoriesGetByAccessPointsSignatures = "territories_get_by_access_points_signatures";
            [Title] [Description] [ApiArgument(typeof(TerritoriesValidateArguments), false)] [ApiReturn(typeof(TerritoriesValidateResponse))] public const string TerritoriesValidate = "territories_validate";
            /// <summary>
            /// ScopesGet and ScopesSet use the shared argument and response types from
            /// Brivimex.API.Commands and the shared title resource, as FilterSchemaGet does, rather
            /// than territory-specific types.
            /// </summary>
            [global::System.TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [ApiArgument(typeof(Brivimex.API.Commands.EntitiesScopesGetArguments), false)]
            [ApiReturn(typeof(Brivimex.API.Commands.EntitiesScopesGetResponse))] public const string ScopesGet = "scopes_get";
            [global::System.TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [ApiArgument(typeof(Brivimex.API.Commands.EntitiesScopesSetArguments), false)]
            [ApiReturn(typeof(Brivimex.API.Commands.EntitiesScopesSetResponse))] public const string ScopesSet = "scopes_set";
        }

        /// <summary>
        /// One const per event name together with its payload type. Every entry here carries both
        /// the Manipulated and Storage categories and is marked as verbalized, so a new event needs
        /// the same three attributes to be classified like the others.
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            [Title] [Description] [ApiReturn(typeof(TerritoriesAddedEvent))] [Event.EventCategory(Event.EventCategoryType.Manipulated)] [Event.EventCategory(Event.EventCategoryType.Storage)] [Event.Verbalized.EventIsVerbalized] public const string TerritoriesAdded= "territories_added";
            [Title] [Description] [ApiReturn(typeof(TerritoriesModifiedEvent))] [Event.EventCategory(Event.EventCategoryType.Manipulated)] [Event.EventCategory(Event.EventCategoryType.Storage)] [Event.Verbalized.EventIsVerbalized] public const string TerritoriesModified= "territories_modified";
            [Title] [Description] [ApiReturn(typeof(TerritoriesDeletedEvent))] [Event.EventCategory(Event.EventCategoryType.Manipulated)] [Event.EventCategory(Event.EventCategoryType.Storage)] [Event.Verbalized.EventIsVerbalized] public const string TerritoriesDeleted= "territories_deleted";
            [Title] [Description] [ApiReturn(typeof(TerritoriesMergedEvent))] [Event.EventCategory(Event.EventCategoryType.Manipulated)] [Event.EventCategory(Event.EventCategoryType.Storage)] [Event.Verbalized.EventIsVerbalized] public const string TerritoriesMerged= "territories_merged";
            [Title] [Description] [ApiReturn(typeof(TerritoriesConnectedEvent))] [Event.EventCategory(Event.EventCategoryType.Manipulated)] [Event.EventCategory(Event.EventCategoryType.Storage)] [Event.Verbalized.EventIsVerbalized] public const string TerritoriesConnected= "territories_connected";
            [Title] [Description] [ApiReturn(typeof(TerritoriesAddedToGroupsEvent))] [Event.EventCategory(Event.EventCategoryType.Manipulated)] [Event.EventCategory(Event.EventCategoryType.Storage)] [Event.Verbalized.EventIsVerbalized] public const string TerritoriesAddedToGroups= "territories_added_to_groups";
            [Title] [Description] [ApiReturn(typeof(TerritoriesExcludedFromGroupsEvent))] [Event.EventCategory(Event.EventCategoryType.Manipulated)] [Event.EventCategory(Event.EventCategoryType.Storage)] [Event.Verbalized.EventIsVerbalized] public const string TerritoriesExcludedFromGroups= "territories_excluded_from_groups";
            /// <summary>
            /// The three group events have constant names starting with TerritoryGroups, while
            /// their payload types start with TerritoriesGroups, so a search by one spelling will
            /// not find the other.
            /// </summary>
            [Title] [Description] [ApiReturn(typeof(TerritoriesGroupsDeletedEvent))] [Event.EventCategory(Event.EventCategoryType.Manipulated)] [Event.EventCategory(Event.EventCategoryType.Storage)] [Event.Verbalized.EventIsVerbalized] public const string TerritoryGroupsDeleted = "territory_groups_deleted";
            [Title] [Description] [ApiReturn(typeof(TerritoriesGroupsModifiedEvent))] [Event.EventCategory(Event.EventCategoryType.Manipulated)] [Event.EventCategory(Event.EventCategoryType.Storage)] [Event.Verbalized.EventIsVerbalized] public const string TerritoryGroupsModified = "territory_groups_modified";
            [Title] [Description] [ApiReturn(typeof(TerritoriesGroupsAddedEvent))] [Event.EventCategory(Event.EventCategoryType.Manipulated)] [Event.EventCategory(Event.EventCategoryType.Storage)] [Event.Verbalized.EventIsVerbalized] public const string TerritoryGroupsAdded = "territory_groups_added";
            /// <summary>
            /// Uses the shared title resource and the common EntityScopesModifiedEvent payload,
            /// with no [Description], matching the ScopesGet and ScopesSet commands.
            /// </summary>
            [global::System.TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [ApiReturn(typeof(Brivimex.API.Events.EntityScopesModifiedEvent))] [Event.EventCategory(Event.EventCategoryType.Manipulated)] [Event.EventCategory(Event.EventCategoryType.Storage)] [Event.Verbalized.EventIsVerbalized] public const string ScopesModified = "scopes_modified";
            /// <summary>
            /// The payload type sits in the AccessPoint events namespace, which is not imported at
            /// the top, so it is written out in full.
            /// </summary>
            [Title] [Description] [ApiReturn(typeof(Brivimex.Segment.Service.Storage.AccessPoint.Events.TerritoryAccessPointsDetachedEvent))] [Event.EventCategory(Event.EventCategoryType.Manipulated)] [Event.EventCategory(Event.EventCategoryType.Storage)] [Event.Verbalized.EventIsVerbalized] public const string TerritoryAccessPointsDetached = "territory_access_points_detached";
            [Title] [Description] [ApiReturn(typeof(TerritoriesSetOrphanedEvent))] [Event.EventCategory(Event.EventCategoryType.Manipulated)] [Event.EventCategory(Event.EventCategoryType.Storage)] [Event.Verbalized.EventIsVerbalized] public const string TerritoriesSetOrphaned= "territories_set_orphaned";

        }
    }
}
