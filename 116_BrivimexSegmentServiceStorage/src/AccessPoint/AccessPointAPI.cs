/*
 * Describes the storage access point manager endpoint entirely through constants and attributes: a
 * name and path, thirteen command names and four event names. Each name is a string constant. Its
 * attributes tie it to argument and return DTO types, a localized title and description, and, for
 * events, categories. The classes are abstract and have no methods. They hold only constants, a
 * static signature and two attribute types.
 */
using System.Runtime.CompilerServices;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.AccessPoint.Manager.Resources;
using Brivimex.API.Resources;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.AccessPoint.Commands;
using Brivimex.Segment.Service.Storage.AccessPoint.Dto;
using Brivimex.Segment.Service.Storage.AccessPoint.Events;
using Brivimex.Segment.Service.Storage.AccessPoint.Resources;

namespace Brivimex.Segment.Service.Storage.AccessPoint
{
    /// <summary>
    /// Name and SignatureBase can be used unqualified here because the class's own constants are in
    /// scope for its attributes. Attribute arguments must be compile-time constants, which is why
    /// these are const and not static readonly.
    /// </summary>
    [ApiEndpoint(Name, SignatureBase)]
    [Title]
    [Description]
    public abstract class AccessPointAPI
    {
        public const string Name = "storage_access_point_manager";
        public const string SignatureBase = "/scheme/access_point";

        /// <summary>
        /// Assigning a string compiles only because EndpointSignature has an implicit conversion
        /// from string; being static readonly, it is built once when the type initializes.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        /// <summary>
        /// Inside AccessPointAPI, a bare [Title] resolves to this nested type before any outer
        /// TitleAttribute, so each member tagged [Title] gets AccessPointAPITitle as its resource
        /// type.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(Resources.AccessPointAPITitle))
            {
            }
        }

        /// <summary>
        /// Likewise, a bare [Description] inside AccessPointAPI binds here and uses
        /// AccessPointAPIDescription.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(AccessPointAPIDescription))
            {
            }
        }

        /// <summary>
        /// These are const fields, so their values are compiled into any code that references them;
        /// changing a string needs those callers rebuilt too.
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// This is the only command without an ApiArgument, and it takes its return type and
            /// title from shared base types rather than this endpoint's resources.
            /// </summary>
            [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string FilterSchemaGet = "filter_schema_get";

            /// <summary>
            /// The second ApiArgument flag is true here and on AccessPointModelsList only; every
            /// other command passes false.
            /// </summary>
            [ApiArgument(typeof(AccessPointsListArguments), true)]
            [ApiReturn(typeof(AccessPointsListResponse))]
            [Title]
            [Description]
            public const string AccessPointsList = "access_points_list";
            
            [ApiArgument(typeof(AccessPointsGetArguments), false)]
            [ApiReturn(typeof(AccessPointsGetResponse))]
            [Title]
            [Description]
            public const string AccessPointsGet = "access_points_get";

            [ApiArgument(typeof(AccessPointsQueryArguments), false)]
            [ApiReturn(typeof(AccessPointsQueryResponse))]
            [Title]
            [Description]
            public const string AccessPointsQuery = "access_points_query";
            
            [ApiArgument(typeof(AccessPointsQueryQlArguments), false)]
            [ApiReturn(typeof(AccessPointsQueryQlResponse))]
            [Title]
            [Description]
            public const string AccessPointsQueryQl = "access_points_query_ql";

            [ApiArgument(typeof(AccessPointsGetByTerritoriesIdsArguments), false)]
            [ApiReturn(typeof(AccessPointsGetByTerritoriesIdsResponse))]
            [Title]
            [Description]
            public const string AccessPointsGetByTerritoriesIds = "access_points_get_by_territories_ids";

            /// <summary>
            /// This command declares arguments but no ApiReturn, unlike every other command here.
            /// </summary>
            [ApiArgument(typeof(AccessPointsModifyArguments), false)]
            [Title]
            [Description]
            public const string AccessPointsModify = "access_points_modify";

            [ApiArgument(typeof(AccessPointModelsListArguments), true)]
            [ApiReturn(typeof(AccessPointModelsListResponse))]
            [Title]
            [Description]
            public const string AccessPointModelsList = "access_point_models_list";

            [ApiArgument(typeof(AccessPointsRegisterArguments), false)]
            [ApiReturn(typeof(AccessPointsRegisterResponse))]
            [Title]
            [Description]
            public const string AccessPointsRegister = "access_points_register";

            
            [ApiArgument(typeof(AccessPointsDeleteByNodeNamesArguments), false)]
            [ApiReturn(typeof(AccessPointsDeleteByNodeNamesResponse))]
            [Title]
            [Description]
            public const string AccessPointsDeleteByNodeNames = "access_points_delete_by_node_names";

            /// <summary>
            /// Its title and description are keyed by nameof, so renaming AccessPointsUnregister in
            /// either resource class breaks compilation instead of silently losing the text.
            /// </summary>
            [ApiArgument(typeof(AccessPointsUnregisterArguments), false)]
            [ApiReturn(typeof(AccessPointsUnregisterResponse))]
            [TitleLocalized(typeof(AccessPointManagerBaseAPITitle), nameof(AccessPointManagerBaseAPITitle.AccessPointsUnregister))]
            [DescriptionLocalized(typeof(AccessPointManagerBaseAPIDescription), nameof(AccessPointManagerBaseAPIDescription.AccessPointsUnregister))]
            public const string AccessPointsUnregister = "access_points_unregister";

            /// <summary>
            /// The two scope commands carry a base title but no description attribute.
            /// </summary>
            [ApiArgument(typeof(EntitiesScopesGetArguments), false)]
            [ApiReturn(typeof(EntitiesScopesGetResponse))]
            [TitleLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.ScopesGet))]
            public const string ScopesGet = "scopes_get";

            [ApiArgument(typeof(EntitiesScopesSetArguments), false)]
            [ApiReturn(typeof(EntitiesScopesSetResponse))]
            [TitleLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.ScopesSet))]
            public const string ScopesSet = "scopes_set";
        }

        /// <summary>
        /// All four events carry both Data and Configuration categories plus EventIsVerbalized;
        /// stacking EventCategory compiles only because that attribute allows multiple uses.
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            [ApiReturn(typeof(AccessPointsRegisteredEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Data)]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string AccessPointsRegistered = "access_points_registered";
            
            [ApiReturn(typeof(AccessPointsModifiedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Data)]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string AccessPointsModified = "access_points_modified";

            [ApiReturn(typeof(AccessPointsUnregisteredEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Data)]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string AccessPointsUnregistered = "access_points_unregistered";

            /// <summary>
            /// This event reuses a base payload type and base title rather than endpoint-specific
            /// ones.
            /// </summary>
            [ApiReturn(typeof(EntityScopesModifiedEvent))]
            [TitleLocalized(typeof(BaseAPITitle), nameof(BaseAPITitle.ScopesModified))]
            [EventCategory(EventCategoryType.Data)]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string ScopesModified = "scopes_modified";
        }
    }
}
