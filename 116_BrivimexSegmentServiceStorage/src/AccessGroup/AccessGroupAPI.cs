/*
 * Declares the access group endpoint as metadata only: an endpoint name and path, localized title
 * and description attributes, and two nested holders of string constants, one for commands and one
 * for events. No method here runs any logic. Each constant is tagged with attributes that name its
 * argument type, return type and display text, and other code reads these. The three access group
 * event constants match the Name attributes on their event classes, for example
 * access_groups_added on AccessGroupsAddedEvent, so renaming only one side would break that
 * pairing.
 */
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.AccessGroup.Commands;
using Brivimex.Segment.Service.Storage.AccessGroup.Events;
using Brivimex.Segment.Service.Storage.AccessGroup.Resources;

namespace Brivimex.Segment.Service.Storage.AccessGroup
{
    /// <summary>
    /// Name and SignatureBase are consts because attribute arguments must be compile-time
    /// constants.
    /// </summary>
    [ApiEndpoint(Name,SignatureBase)]
    [AccessGroupAPI.Title]
    [AccessGroupAPI.Description]
    public abstract class AccessGroupAPI
    {
        public const string Name = "access_group_manager";
        public const string SignatureBase = "/permission/access_group";

        /// <summary>
        /// Built from SignatureBase through an implicit string conversion that EndpointSignature
        /// must define, so it always carries the same path as the attribute above.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        /// <summary>
        /// Nested so that members can write [TitleAttribute] with no arguments; it fixes
        /// AccessGroupAPITitle as the resource class behind every title on this endpoint.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(AccessGroupAPITitle))
            {
            }

        }

        /// <summary>
        /// Same pattern as TitleAttribute, tying descriptions to AccessGroupAPIDescription.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(AccessGroupAPIDescription))
            {
            }

        }

        /// <summary>
        /// Each const value is the command name used on the wire, and its attributes give its
        /// argument and return types. AccessGroupsList is the only command whose ApiArgument passes
        /// true as its second argument.
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            //Filter
            [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
            [TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            public const string FilterSchemaGet = "filter_schema_get";

            //Query
            [ApiArgument(typeof(AccessGroupsListArguments), true)]
            [ApiReturn(typeof(AccessGroupsListResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string AccessGroupsList = "access_groups_list";

            [ApiArgument(typeof(AccessGroupsGetArguments), false)]
            [ApiReturn(typeof(AccessGroupsGetResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string AccessGroupsGet = "access_groups_get";

            [ApiArgument(typeof(AccessGroupsQueryArguments), false)]
            [ApiReturn(typeof(AccessGroupsQueryResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string AccessGroupsQuery = "access_groups_query";

            [ApiArgument(typeof(AccessGroupsQueryQlArguments), false)]
            [ApiReturn(typeof(AccessGroupsQueryQlResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string AccessGroupsQueryQl = "access_groups_query_ql";

            //Add
            [ApiArgument(typeof(AccessGroupsAddArguments), false)]
            [ApiReturn(typeof(AccessGroupsAddResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string AccessGroupsAdd = "access_groups_add";

            //Modify
            [ApiArgument(typeof(AccessGroupsModifyArguments), false)]
            [ApiReturn(typeof(AccessGroupsModifyResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string AccessGroupsModify = "access_groups_modify";

            //Delete
            [ApiArgument(typeof(AccessGroupsDeleteArguments), false)]
            [ApiReturn(typeof(AccessGroupsDeleteResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string AccessGroupsDelete = "access_groups_delete";

            [ApiArgument(typeof(AccessGroupsGetByTerritoriesIdsArguments), false)]
            [ApiReturn(typeof(AccessGroupsGetByTerritoriesIdsResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string AccessGroupsGetByTerritoriesIDs = "access_groups_get_by_territories_ids";

            //Scoping
            [ApiArgument(typeof(EntitiesScopesGetArguments), false)]
            [ApiReturn(typeof(EntitiesScopesGetResponse))]
            [TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            public const string ScopesGet = "scopes_get";

            /// <summary>
            /// Like ScopesGet and FilterSchemaGet, this command uses generic Entity types and the
            /// shared BaseAPITitle instead of this endpoint's title and description attributes.
            /// </summary>
            [ApiArgument(typeof(EntitiesScopesSetArguments), false)]
            [ApiReturn(typeof(EntitiesScopesSetResponse))]
            [TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            public const string ScopesSet = "scopes_set";

        }

        /// <summary>
        /// Event names published by this endpoint. Each ApiReturn names the payload class, and for
        /// the three access group events that class carries the same string in its Name attribute.
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            [ApiReturn(typeof(AccessGroupsAddedEvent))]
            [EventIsVerbalized]
            [EventCategory(EventCategoryType.Primary)]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string AccessGroupsAdded = "access_groups_added";

            [ApiReturn(typeof(AccessGroupsModifiedEvent))]
            [EventIsVerbalized]
            [EventCategory(EventCategoryType.Primary)]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string AccessGroupsModified = "access_groups_modified";

            [ApiReturn(typeof(AccessGroupsDeletedEvent))]
            [EventIsVerbalized]
            [EventCategory(EventCategoryType.Primary)]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string AccessGroupsDeleted = "access_groups_deleted";

            /// <summary>
            /// The scope event reuses the generic EntityScopesModifiedEvent payload and the shared
            /// base title, matching the scope commands.
            /// </summary>
            [ApiReturn(typeof(EntityScopesModifiedEvent))]
            [EventIsVerbalized]
            [EventCategory(EventCategoryType.Primary)]
            [TitleLocalized(typeof(API.Resources.BaseAPITitle))]
            public const string ScopesModified = "scopes_modified";
        }
    }
}
