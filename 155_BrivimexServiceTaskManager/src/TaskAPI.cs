/*
 * Declares, as constants and attributes only, the API metadata of a single task endpoint and of a
 * task instance endpoint: their names, path signatures, command names and event names. The classes
 * are abstract and hold no behavior. The ApiEndpoint, ApiCommands, ApiEvents, ApiArgument and
 * ApiReturn attributes carry the metadata. Each member is tagged with its own endpoint's nested
 * Title and Description attributes, qualified by class name because both endpoints declare nested
 * attributes with the same names.
 */
using Brivimex.API;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Service.TaskManager.Commands.Tasks;
using Brivimex.Service.TaskManager.Events.Tasks;
using Brivimex.Service.TaskManager.Resources;
using System.Threading.Tasks;

namespace Brivimex.Service.TaskManager
{
    /// <summary>
    /// Task at /sys/tasks/{id}
    /// </summary>
    [API.ApiEndpoint(Name, SignatureBase)]
    [TaskAPI.TitleAttribute]
    [TaskAPI.DescriptionAttribute]
    public abstract class TaskAPI
    {
        /// <summary>
        /// Endpoint name passed to ApiEndpoint, and also the prefix of every event name in Events,
        /// so changing it renames those events too.
        /// </summary>
        public const string Name = "task";

        /// <summary>
        /// Path template of a single task, with {id} as the placeholder; it begins with
        /// TaskManagerAPI's /sys/tasks path.
        /// </summary>
        public const string SignatureBase = "/sys/tasks//{id}";

        /// <summary>
        /// Built by assigning the string to EndpointSignature, which relies on a conversion from
        /// string defined on that type.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        #region Title and Description

        /// <summary>
        /// The title attribute of the Task API.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            /// <summary>
            /// Points the localized title lookup at the TaskAPITitle resource type; the attribute
            /// keeps no state of its own.
            /// </summary>
            public TitleAttribute() : base(typeof(TaskAPITitle))
            {
            }
        }

        /// <summary>
        /// The description attribute of the Tasks API.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(TaskAPIDescription))
            {
            }
        }

        #endregion

        #region Api commands

        /// <summary>
        /// Command name constants for this endpoint; the string values are the command names. Only
        /// stop declares an argument type (TaskStopArguments), while start and execute declare
        /// none.
        /// </summary>
        [API.ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Force run
            /// </summary>
            [TaskAPI.TitleAttribute]
            [TaskAPI.DescriptionAttribute]
            public const string Start = "start";

            /// <summary>
            /// Executing len tryby zdefiniowane w tasku
            /// </summary>
            [TaskAPI.TitleAttribute]
            [TaskAPI.DescriptionAttribute]
            public const string Execute = "execute";

            /// <summary>
            /// Stoppowanie Tasku. Wszyskie wiązane TaskInstance będą też stoppowane
            /// </summary>
            [API.ApiArgument(typeof(TaskStopArguments), true)]
            [TaskAPI.TitleAttribute]
            [TaskAPI.DescriptionAttribute]
            public const string Stop = "stop";
        }

        #endregion

        #region Api Events

        /// <summary>
        /// Each event constant is bound by ApiReturn to its payload type and marked as a verbalized
        /// data-change event. Names are compile-time concatenations, e.g. TaskAPI.Name +
        /// "_instance_started" gives "task_instance_started".
        /// </summary>
        [API.ApiEvents]
        public abstract class Events
        {
            #region Task Instances

            /// <summary>
            /// Task instance started
            /// </summary>
            [API.ApiReturn(typeof(TaskInstanceStartedEvent))]
            [TaskAPI.TitleAttribute]
            [TaskAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.DataChange)]
            [EventIsVerbalized]
            public const string TaskInstanceStarted = TaskAPI.Name + "_instance_started";

            /// <summary>
            /// Task instance stopped
            /// </summary>
            [API.ApiReturn(typeof(TaskInstanceStoppedEvent))]
            [TaskAPI.TitleAttribute]
            [TaskAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.DataChange)]
            [EventIsVerbalized]
            public const string TaskInstanceStopped = TaskAPI.Name + "_instance_stopped";

            /// <summary>
            /// Task instance failed
            /// </summary>
            [API.ApiReturn(typeof(TaskInstanceFailedEvent))]
            [TaskAPI.TitleAttribute]
            [TaskAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.DataChange)]
            [EventIsVerbalized]
            public const string TaskInstanceFailed = TaskAPI.Name + "_instance_failed";

            /// <summary>
            /// Task instance completed
            /// </summary>
            [API.ApiReturn(typeof(TaskInstanceCompletedEvent))]
            [TaskAPI.TitleAttribute]
            [TaskAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.DataChange)]
            [EventIsVerbalized]
            public const string TaskInstanceCompleted = TaskAPI.Name + "_instance_completed";

            #endregion
        }

        #endregion
    }

    /// <summary>
    /// TaskInstance at /task/{id_instance}
    /// </summary>
    [API.ApiEndpoint(Name, SignatureBase)]
    [TaskInstanceAPI.TitleAttribute]
    [TaskInstanceAPI.DescriptionAttribute]
    public abstract class TaskInstanceAPI
    {
        /// <summary>
        /// The instance event names in TaskAPI, such as task_instance_started, begin with this same
        /// text, because "task" plus "_instance" produces it.
        /// </summary>
        public const string Name = "task_instance";

        /// <summary>
        /// Path template of one task instance, keyed by {id_instance}; unlike TaskAPI it is not
        /// under /sys/tasks.
        /// </summary>
        public const string SignatureBase = "/task/{id_instance}";

        public static readonly EndpointSignature Signature = SignatureBase;

        #region Title and Description

        /// <summary>
        /// The title attribute of the Task API.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            /// <summary>
            /// Same pattern as TaskAPI's title attribute, but bound to TaskInstanceAPITitle.
            /// </summary>
            public TitleAttribute() : base(typeof(TaskInstanceAPITitle))
            {
            }
        }

        /// <summary>
        /// The description attribute of the Tasks API.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(TaskInstanceAPIDescription))
            {
            }
        }

        #endregion

        #region Api commands

        /// <summary>
        /// Holds a single command, stop, which declares no argument type, unlike TaskAPI's stop.
        /// </summary>
        [API.ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Stop the task instance
            /// </summary>
            [TaskInstanceAPI.TitleAttribute]
            [TaskInstanceAPI.DescriptionAttribute]
            public const string Stop = "stop";
        }

        #endregion
    }
}
