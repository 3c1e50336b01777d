/*
 * Declares the collection-level task manager endpoint at /sys/tasks as metadata: its name and
 * signature, the commands it accepts and the events it raises. Nothing here runs. ApiArgument and
 * ApiReturn pair each command or event name with its argument, response or payload type, and the
 * nested Title and Description attributes point at this endpoint's localized resources. Most task
 * commands are batch counterparts of TaskAPI's per-task ones, such as tasks_start, tasks_execute
 * and tasks_stop beside start, execute and stop. Filter and scope members instead take their title
 * from the shared BaseAPITitle resource and carry no description attribute.
 */
using Newtonsoft.Json.Linq;
using NodaTime;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Service.TaskManager.Commands;
using Brivimex.Service.TaskManager.Commands.TaskManager;
using Brivimex.Service.TaskManager.Commands.Tasks;
using Brivimex.Service.TaskManager.Dto;
using Brivimex.Service.TaskManager.Events;
using Brivimex.Service.TaskManager.Events.TaskManager;
using Brivimex.Service.TaskManager.Events.Tasks;
using Brivimex.Service.TaskManager.Resources;
using System.Threading.Tasks;

namespace Brivimex.Service.TaskManager
{
    /// <summary>
    /// Task manager API at /sys/tasks
    /// </summary>
    [API.ApiEndpoint(Name, SignatureBase)]
    [TaskManagerAPI.TitleAttribute]
    [TaskManagerAPI.DescriptionAttribute]
    public abstract class TaskManagerAPI
    {
        /// <summary>
        /// Name under which ApiEndpoint registers this endpoint; unlike TaskAPI, the event names
        /// below are not built from it.
        /// </summary>
        public const string Name = "task_manager";

        /// <summary>
        /// Collection path; TaskAPI's per-task signature starts with this same path.
        /// </summary>
        public const string SignatureBase = "/sys/tasks";

        /// <summary>
        /// Same string-to-EndpointSignature assignment as in TaskAPI, so Signature and
        /// SignatureBase describe the same path.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        #region Title and Description

        /// <summary>
        /// The title attribute of the Task API.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            /// <summary>
            /// Binds title lookup to TaskManagerAPITitle; every member tagged with
            /// TaskManagerAPI.TitleAttribute gets its title from that resource type.
            /// </summary>
            public TitleAttribute() : base(typeof(TaskManagerAPITitle))
            {
            }
        }

        /// <summary>
        /// The description attribute of the Tasks API.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(TaskManagerAPIDescription))
            {
            }
        }

        #endregion

        #region Api commands

        /// <summary>
        /// Each constant's string value is the command name, and its attributes declare the
        /// argument and return types. tasks_start and tasks_execute share TasksStartArguments, and
        /// tasks_disable and tasks_enable both return TasksModifyResponse. tasks_start,
        /// tasks_execute and tasks_stop declare no return type.
        /// </summary>
        [API.ApiCommands]
        public abstract class Commands
        {
            #region Filter

            /// <summary>
            /// Declares only a return type and a BaseAPITitle title: no argument type and no
            /// description attribute.
            /// </summary>
            [API.ApiReturn(typeof(EntityFilterSchemaGetResponse))]
            [TitleLocalizedAttribute(typeof(API.Resources.BaseAPITitle))]
            public const string FilterSchemaGet = "filter_schema_get";

            #endregion

            #region Tasks

            /// <summary>
            /// Get a list of tasks
            /// </summary>
            [API.ApiArgument(typeof(TasksListArguments), true)]
            [API.ApiReturn(typeof(TasksListResponse))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            public const string TasksList = "tasks_list";

            /// <summary>
            /// Gets the specified tasks in the order they were specified
            /// </summary>
            [API.ApiArgument(typeof(TasksGetArguments))]
            [API.ApiReturn(typeof(TasksGetResponse))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            public const string TasksGet = "tasks_get";

            /// <summary>
            /// Add tasks
            /// </summary>
            [API.ApiArgument(typeof(TasksAddArguments))]
            [API.ApiReturn(typeof(TasksAddResponse))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            public const string TasksAdd = "tasks_add";

            /// <summary>
            /// Modify the specified tasks. Non specified fields will remain untouched.
            /// 'context' will always be overwritten, and 'triggers' will only be overwritten if specified.
            /// </summary>
            [API.ApiArgument(typeof(TasksModifyArguments))]
            [API.ApiReturn(typeof(TasksModifyResponse))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            public const string TasksModify = "tasks_modify";

            /// <summary>
            /// Deletes the specified tasks
            /// </summary>
            [API.ApiArgument(typeof(TasksDeleteArguments))]
            [API.ApiReturn(typeof(TasksDeleteResponse))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            public const string TasksDelete = "tasks_delete";

            /// <summary>
            /// Query tasks for the specified actions
            /// </summary>
            [API.ApiArgument(typeof(TasksQueryArguments))]
            [API.ApiReturn(typeof(TasksQueryResponse))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            public const string TasksQuery = "tasks_query";

            /// <summary>
            /// Force run of the specified tasks
            /// </summary>
            [API.ApiArgument(typeof(TasksStartArguments))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            public const string TasksStart = "tasks_start";

            /// <summary>
            /// Executing len tryby zdefiniowane w tasku
            /// </summary>
            [API.ApiArgument(typeof(TasksStartArguments))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            public const string TasksExecute = "tasks_execute";

            /// <summary>
            /// Stoppowanie Tasku. Wszyskie wiązane TaskInstance będą też stoppowane
            /// </summary>
            [API.ApiArgument(typeof(TasksStopArguments))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            public const string TasksStop = "tasks_stop";

            /// <summary>
            /// Disablowanie Tasków
            /// </summary>
            [API.ApiArgument(typeof(TasksDisableArguments))]
            [API.ApiReturn(typeof(TasksModifyResponse))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            public const string TasksDisable = "tasks_disable";

            /// <summary>
            /// Enablowanie Tasków
            /// </summary>
            [API.ApiArgument(typeof(TasksEnableArguments))]
            [API.ApiReturn(typeof(TasksModifyResponse))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            public const string TasksEnable = "tasks_enable";

            #endregion

            #region TaskActions

            /// <summary>
            /// Gets the specified task actions list
            /// </summary>
            [API.ApiArgument(typeof(TaskActionsListArguments), true)]
            [API.ApiReturn(typeof(TaskActionsListResponse))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            public const string TaskActionsList = "task_actions_list";

            #endregion

            #region Tasks Miscellanious

            /// <summary>
            /// Looks tasks up by correlation data instead of IDs;
            /// TasksGetByCorrelationDataArgumentsValidator validates this argument type.
            /// </summary>
            [API.ApiArgument(typeof(TasksGetByCorrelationDataArguments))]
            [API.ApiReturn(typeof(TasksGetByCorrelationDataResponse))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            public const string TasksGetByCorrelationData = "tasks_get_by_correlation_data";

            #endregion

            #region Scopes

            /// <summary>
            /// Scope reads and writes use the generic Entities scope argument and response types,
            /// not task-specific ones, and take their title from BaseAPITitle.
            /// </summary>
            [TitleLocalizedAttribute(typeof(API.Resources.BaseAPITitle))]
            [API.ApiArgument(typeof(EntitiesScopesGetArguments))]
            [API.ApiReturn(typeof(EntitiesScopesGetResponse))]
            public const string ScopesGet = "scopes_get";

            [TitleLocalizedAttribute(typeof(API.Resources.BaseAPITitle))]
            [API.ApiArgument(typeof(EntitiesScopesSetArguments))]
            [API.ApiReturn(typeof(EntitiesScopesSetResponse))]
            public const string ScopesSet = "scopes_set";

            /// <summary>
            /// Placed in the Scopes region but declares periodic schedule unfold argument and
            /// response types, with the task manager's own title and description.
            /// </summary>
            [API.ApiArgument(typeof(PeriodicScheduleUnfoldArguments))]
            [API.ApiReturn(typeof(PeriodicScheduleUnfoldResponse))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            public const string ScheduleUnfold = "schedule_unfold";

            #endregion
        }

        #endregion

        #region Api Events

        /// <summary>
        /// Event names raised by the task manager, each bound by ApiReturn to its payload type;
        /// each event here is marked as a verbalized data-change event.
        /// </summary>
        [API.ApiEvents]
        public abstract class Events
        {
            #region Tasks

            /// <summary>
            /// Plain constant with no endpoint-name prefix, so the event name is exactly
            /// tasks_added.
            /// </summary>
            [API.ApiReturn(typeof(TasksAddedEvent))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.DataChange)]
            [EventIsVerbalized]
            public const string TasksAdded = "tasks_added";

            /// <summary>
            /// Payload is TasksModifiedEvent; the name carries no prefix, unlike TaskAPI's instance
            /// events.
            /// </summary>
            [API.ApiReturn(typeof(TasksModifiedEvent))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.DataChange)]
            [EventIsVerbalized]
            public const string TasksModified = "tasks_modified";

            [API.ApiReturn(typeof(TasksDeletedEvent))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.DataChange)]
            [EventIsVerbalized]
            public const string TasksDeleted = "tasks_deleted";

            /// <summary>
            /// Task force started by API call
            /// </summary>
            [API.ApiReturn(typeof(TasksStartedEvent))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.DataChange)]
            [EventIsVerbalized]
            public const string TasksStarted = "tasks_started";

            /// <summary>
            /// Raised with a TasksStoppedEvent payload.
            /// </summary>
            [API.ApiReturn(typeof(TasksStoppedEvent))]
            [TaskManagerAPI.TitleAttribute]
            [TaskManagerAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.DataChange)]
            [EventIsVerbalized]
            public const string TasksStopped = "tasks_stopped";

            #endregion

            #region Scopes

            /// <summary>
            /// Uses the shared EntityScopesModifiedEvent payload and BaseAPITitle, with no
            /// description attribute.
            /// </summary>
            [TitleLocalizedAttribute(typeof(API.Resources.BaseAPITitle))]
            [API.ApiReturn(typeof(EntityScopesModifiedEvent))]
            [EventCategory(EventCategoryType.DataChange)]
            [EventIsVerbalized]
            public const string ScopesModified = "scopes_modified";

            #endregion
        }

        #endregion
    }
}
