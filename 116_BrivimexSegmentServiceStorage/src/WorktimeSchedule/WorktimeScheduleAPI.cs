/*
 * Declares the worktime_schedule_manager endpoint at /organization/worktime_schedule as constants
 * with attributes. Command names are tied to their argument and response types, and event names to
 * their payload types. Besides listing, fetching, querying, adding, modifying and deleting
 * schedules, the endpoint looks schedules up by subject ids. It also gets and sets entity scopes
 * using shared base argument types. The abstract classes carry only constants and reflection
 * metadata and hold no state.
 */
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands;
using Brivimex.Segment.Service.Storage.WorktimeSchedule.Events;
using Brivimex.Segment.Service.Storage.WorktimeSchedule.Resources;
using Brivimex.API.Resources;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule
{
    [ApiEndpoint(WorktimeScheduleAPI.Name, WorktimeScheduleAPI.SignatureBase)]
    [WorktimeScheduleAPI.TitleAttribute]
    [WorktimeScheduleAPI.DescriptionAttribute]
    public abstract class WorktimeScheduleAPI
    {
        /// <summary>
        /// Name and SignatureBase must be constants so they can be passed to ApiEndpoint above.
        /// </summary>
        public const string Name = "worktime_schedule_manager";

        /// <summary>
        /// This is not const because the explicit conversion to EndpointSignature is not a constant
        /// expression. It reads SignatureBase even though that field is declared later, since
        /// constants are fixed at compile time.
        /// </summary>
        public static readonly EndpointSignature Signature = (EndpointSignature)WorktimeScheduleAPI.SignatureBase;

        public const string SignatureBase = "/organization/worktime_schedule";

        /// <summary>
        /// Nested so that [TitleAttribute] in Commands and Events resolves to this class before any
        /// imported name. Every command using it shares the WorktimeScheduleAPITitle resource.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(WorktimeScheduleAPITitle))
            {
            }
        }

        /// <summary>
        /// Same pattern with the WorktimeScheduleAPIDescription resource.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(WorktimeScheduleAPIDescription))
            {
            }
        }

        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Has no argument attribute and uses the common BaseAPITitle, as do ScopesGet and
            /// ScopesSet below.
            /// </summary>
            [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string FilterSchemaGet = "filter_schema_get";

            /// <summary>
            /// Only the list command marks its arguments optional; all other commands here require
            /// them.
            /// </summary>
            [ApiArgument(typeof(WorktimeSchedulesListArguments), isOptional: true)]
            [ApiReturn(typeof(WorktimeSchedulesListResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string WorktimeSchedulesList = "worktime_schedules_list";

            [ApiArgument(typeof(WorktimeSchedulesGetArguments), isOptional: false)]
            [ApiReturn(typeof(WorktimeSchedulesGetResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string WorktimeSchedulesGet = "worktime_schedules_get";

            [ApiArgument(typeof(WorktimeSchedulesQueryArguments), isOptional: false)]
            [ApiReturn(typeof(WorktimeSchedulesQueryResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string WorktimeSchedulesQuery = "worktime_schedules_query";

            [ApiArgument(typeof(WorktimeSchedulesQueryQlArguments), isOptional: false)]
            [ApiReturn(typeof(WorktimeSchedulesQueryQlResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string WorktimeSchedulesQueryQl = "worktime_schedules_query_ql";

            /// <summary>
            /// Looks schedules up by subject ids rather than by schedule ids, using argument and
            /// response types specific to this lookup.
            /// </summary>
            [ApiArgument(typeof(WorktimeSchedulesGetBySubjectsIdsArguments), isOptional: false)]
            [ApiReturn(typeof(WorktimeSchedulesGetBySubjectsIdsResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string WorktimeSchedulesGetBySubjectsIds = "worktime_schedules_get_by_subjects_ids";

            [ApiArgument(typeof(WorktimeSchedulesAddArguments), isOptional: false)]
            [ApiReturn(typeof(WorktimeSchedulesAddResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string WorktimeSchedulesAdd = "worktime_schedules_add";

            [ApiArgument(typeof(WorktimeSchedulesModifyArguments), isOptional: false)]
            [ApiReturn(typeof(WorktimeSchedulesModifyResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string WorktimeSchedulesModify = "worktime_schedules_modify";

            [ApiArgument(typeof(WorktimeSchedulesDeleteArguments), isOptional: false)]
            [ApiReturn(typeof(WorktimeSchedulesDeleteResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string WorktimeSchedulesDelete = "worktime_schedules_delete";

            /// <summary>
            /// The scope commands reuse the generic EntitiesScopes argument and response types and
            /// carry no endpoint-specific description.
            /// </summary>
            [ApiArgument(typeof(EntitiesScopesGetArguments), isOptional: false)]
            [ApiReturn(typeof(EntitiesScopesGetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string ScopesGet = "scopes_get";

            [ApiArgument(typeof(EntitiesScopesSetArguments), isOptional: false)]
            [ApiReturn(typeof(EntitiesScopesSetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string ScopesSet = "scopes_set";
        }

        /// <summary>
        /// Add, modify and delete each have a matching event. All events are in the Change category
        /// and marked for verbalization.
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            [ApiReturn(typeof(WorktimeSchedulesAddedEvent))]
            [TitleAttribute]
            [DescriptionAttribute]
            [EventCategory(EventCategoryType.Change)]
            [EventIsVerbalized]
            public const string WorktimeSchedulesAdded = "worktime_schedules_added";

            [ApiReturn(typeof(WorktimeSchedulesModifiedEvent))]
            [TitleAttribute]
            [DescriptionAttribute]
            [EventCategory(EventCategoryType.Change)]
            [EventIsVerbalized]
            public const string WorktimeSchedulesModified = "worktime_schedules_modified";

            [ApiReturn(typeof(WorktimeSchedulesDeletedEvent))]
            [TitleAttribute]
            [DescriptionAttribute]
            [EventCategory(EventCategoryType.Change)]
            [EventIsVerbalized]
            public const string WorktimeSchedulesDeleted = "worktime_schedules_deleted";

            /// <summary>
            /// Uses the shared EntityScopesModifiedEvent payload and BaseAPITitle, and like the
            /// scope commands has no endpoint-specific description.
            /// </summary>
            [ApiReturn(typeof(EntityScopesModifiedEvent))]
            [TitleLocalized(typeof(BaseAPITitle))]
            [EventCategory(EventCategoryType.Change)]
            [EventIsVerbalized]
            public const string ScopesModified = "scopes_modified";
        }
    }
}
