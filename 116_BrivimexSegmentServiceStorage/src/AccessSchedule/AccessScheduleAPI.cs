/*
 * Declares the access schedule endpoint's contract purely as metadata. It holds constants for the
 * endpoint name and route, plus nested classes whose string constants name each command and event.
 * Attributes bind every name to its argument, return or payload type and to its localized title
 * and description. Nothing here runs; whatever registers the endpoint reads the attributes. The
 * command and event strings must stay equal to the [Name] attributes on the matching classes, for
 * example access_schedules_add on both AccessSchedulesAddArguments and AccessSchedulesAddResponse.
 */
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.API.Resources;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.AccessSchedule.Commands;
using Brivimex.Segment.Service.Storage.AccessSchedule.Events;
using Brivimex.Segment.Service.Storage.AccessSchedule.Resources;

namespace Brivimex.Segment.Service.Storage.AccessSchedule
{
    /// <summary>
    /// Name and SignatureBase are compile-time constants, which is what lets them serve as
    /// attribute arguments here.
    /// </summary>
    [ApiEndpoint(Name, SignatureBase)]
    [Title]
    [Description]
    public abstract class AccessScheduleAPI
    {
        public const string Name = "access_schedule_manager";
        protected AccessScheduleAPI() { }

        public const string SignatureBase = "/permission/access_schedule";
        /// <summary>
        /// Assigning a string to EndpointSignature relies on a conversion from string declared on
        /// that type. The field holds the same route as SignatureBase for code that needs a value
        /// rather than a constant.
        /// </summary>
        public readonly static EndpointSignature Signature = SignatureBase;

        /// <summary>
        /// This class and DescriptionAttribute below are nested here, so a bare [Title] or
        /// [Description] on members of Commands and Events binds to them rather than to an imported
        /// attribute of the same name. Their text therefore comes from the AccessScheduleAPITitle
        /// and AccessScheduleAPIDescription resources.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(AccessScheduleAPITitle)) { }
        }

        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(AccessScheduleAPIDescription)) { }
        }

        #region Commands

        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Members with text shared across endpoints use TitleLocalized with BaseAPITitle
            /// instead of this endpoint's own resources. This covers this command, the two scopes
            /// commands and the scopes event.
            /// </summary>
            [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string FilterSchemaGet = "filter_schema_get";

            [ApiArgument(typeof(AccessSchedulesListArguments), true)]
            [ApiReturn(typeof(AccessSchedulesListResponse))]
            [Title, Description]
            public const string AccessSchedulesList = "access_schedules_list";

            [ApiArgument(typeof(AccessSchedulesGetArguments))]
            [ApiReturn(typeof(AccessSchedulesGetResponse))]
            [Title, Description]
            public const string AccessSchedulesGet = "access_schedules_get";

            [ApiArgument(typeof(AccessSchedulesQueryArguments))]
            [ApiReturn(typeof(AccessSchedulesQueryResponse))]
            [Title, Description]
            public const string AccessSchedulesQuery = "access_schedules_query";

            [ApiArgument(typeof(AccessSchedulesQueryQlArguments))]
            [ApiReturn(typeof(AccessSchedulesQueryQlResponse))]
            [Title, Description]
            public const string AccessSchedulesQueryQl = "access_schedules_query_ql";

            [ApiArgument(typeof(AccessSchedulesAddArguments))]
            [ApiReturn(typeof(AccessSchedulesAddResponse))]
            [Title, Description]
            public const string AccessSchedulesAdd = "access_schedules_add";

            [ApiArgument(typeof(AccessSchedulesModifyArguments))]
            [ApiReturn(typeof(AccessSchedulesModifyResponse))]
            [Title, Description]
            public const string AccessSchedulesModify = "access_schedules_modify";

            [ApiArgument(typeof(AccessSchedulesDeleteArguments))]
            [ApiReturn(typeof(AccessSchedulesDeleteResponse))]
            [Title, Description]
            public const string AccessSchedulesDelete = "access_schedules_delete";

            [ApiArgument(typeof(EntitiesScopesGetArguments))]
            [ApiReturn(typeof(EntitiesScopesGetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string ScopesGet = "scopes_get";

            [ApiArgument(typeof(EntitiesScopesSetArguments))]
            [ApiReturn(typeof(EntitiesScopesSetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string ScopesSet = "scopes_set";
        }

        #endregion

        #region Events

        /// <summary>
        /// Every event here is tagged as an entity event and as verbalized. The three access
        /// schedule events carry payload types from the Events namespace, while scope changes reuse
        /// the shared EntityScopesModifiedEvent.
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            [ApiReturn(typeof(AccessSchedulesAddedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Entity)]
            [EventIsVerbalized]
            public const string AccessSchedulesAdded = "access_schedules_added";

            [ApiReturn(typeof(AccessSchedulesModifiedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Entity)]
            [EventIsVerbalized]
            public const string AccessSchedulesModified = "access_schedules_modified";

            [ApiReturn(typeof(AccessSchedulesDeletedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Entity)]
            [EventIsVerbalized]
            public const string AccessSchedulesDeleted = "access_schedules_deleted";

            [ApiReturn(typeof(EntityScopesModifiedEvent))]
            [TitleLocalized(typeof(BaseAPITitle))]
            [EventCategory(EventCategoryType.Entity)]
            [EventIsVerbalized]
            public const string ScopesModified = "scopes_modified";
        }

        #endregion

    }
}
