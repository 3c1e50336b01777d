using System.Collections.Generic;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.TaskManager.Commands.TaskManager;
using Brivimex.Service.TaskManager.Dto;
using Brivimex.Service.TaskManager.Events.TaskManager;
using Brivimex.API.Commands;
using Brivimex.Service;

namespace Brivimex.Service.TaskManager
{
    /// <summary>
    ///     Client for remote <see cref="ITaskManagerService"/> service.
    /// </summary>
    public interface ITaskManagerClient : IRemoteEndpoint
    {
        /// <summary>
        ///     Gets the subscription to the task manager modified tasks events.
        /// </summary>
        IDeliverySubscription<TasksModifiedEvent> TasksModified { get; }

        /// <summary>
        ///     Sends 'TasksList' request.
        /// </summary>
        /// <param name="arguments">Command arguments.</param>
        /// <param name="parameters">Request parameters.</param>
        Task<MqttResult<TasksListResponse>> TasksList(TasksListArguments arguments, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TaskGet' request.
        /// </summary>
        /// <param name="id">Task identifier.</param>
        Task<MqttResult<TaskDto>> TaskGet(string id, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TasksGet' request.
        /// </summary>
        /// <param name="ids">Identifiers of the tasks to get.</param>
        Task<MqttResult<TasksGetResponse>> TasksGet(IEnumerable<string> ids, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TaskAdd' request.
        /// </summary>
        /// <param name="task">Task to add.</param>
        Task<MqttResult<TaskDto>> TaskAdd(TaskAddDto task, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TasksAdd' request.
        /// </summary>
        /// <param name="tasks">Tasks to add.</param>
        Task<MqttResult<TasksAddResponse>> TasksAdd(IEnumerable<TaskAddDto> tasks, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TaskModify' request.
        /// </summary>
        /// <param name="task">Task mutation info.</param>
        Task<MqttResult<TasksModifyResponse>> TaskModify(TaskMutationDto task, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TasksModify' request.
        /// </summary>
        /// <param name="tasks">Tasks mutation info.</param>
        Task<MqttResult<TasksModifyResponse>> TasksModify(IEnumerable<TaskMutationDto> tasks, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TaskDelete' request.
        /// </summary>
        /// <param name="id">Task identifier.</param>
        Task<MqttResult<TasksDeleteResponse>> TaskDelete(string id, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TasksDelete' request.
        /// </summary>
        /// <param name="ids">Identifiers of the tasks to delete.</param>.
        Task<MqttResult<TasksDeleteResponse>> TasksDelete(IEnumerable<string> ids, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TasksQuery' request.
        /// </summary>
        /// <param name="arguments">Command arguments.</param>
        /// <param name="parameters">Request parameters.</param>
        Task<MqttResult<TasksQueryResponse>> TasksQuery(TasksQueryArguments arguments, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TasksActionsList' request.
        /// </summary>
        /// <param name="arguments">Command arguments.</param>
        /// <param name="parameters">Request parameters.</param>
        Task<MqttResult<TaskActionsListResponse>> TaskActionsList(TaskActionsListArguments arguments, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TaskStart' request.
        /// </summary>
        /// <param name="arguments">Command arguments.</param>
        /// <param name="parameters">Request parameters.</param>
        Task<MqttResult> TasksStart(TasksStartArguments arguments, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TaskExecute' request.
        /// </summary>
        /// <param name="arguments">Command arguments.</param>
        /// <param name="parameters">Request parameters.</param>
        Task<MqttResult> TasksExecute(TasksStartArguments arguments, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TaskStop' request.
        /// </summary>
        /// <param name="arguments">Command arguments.</param>
        /// <param name="parameters">Request parameters.</param>
        Task<MqttResult> TasksStop(TasksStopArguments arguments, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TasksDisable' request.
        /// </summary>
        /// <param name="arguments">Command arguments.</param>
        /// <param name="parameters">Request parameters.</param>
        Task<MqttResult<TasksModifyResponse>> TasksDisable(TasksDisableArguments arguments, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TasksDisable' request.
        /// </summary>
        /// <param name="ids">Identifiers of the tasks to disable.</param>.
        Task<MqttResult<TasksModifyResponse>> TasksDisable(IEnumerable<string> ids, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TaskDisable' request.
        /// </summary>
        /// <param name="id">Identifier of the task.</param>.
        Task<MqttResult<TasksModifyResponse>> TaskDisable(string id, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TasksEnable' request.
        /// </summary>
        /// <param name="arguments">Command arguments.</param>
        /// <param name="parameters">Request parameters.</param>
        Task<MqttResult<TasksModifyResponse>> TasksEnable(TasksEnableArguments arguments, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TasksEnable' request.
        /// </summary>
        /// <param name="ids">Identifiers of the tasks to enable.</param>.
        Task<MqttResult<TasksModifyResponse>> TasksEnable(IEnumerable<string> ids, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TaskEnable' request.
        /// </summary>
        /// <param name="id">Identifier of the task.</param>.
        Task<MqttResult<TasksModifyResponse>> TaskEnable(string id, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TasksScopesGet' request.
        /// </summary>
        /// <param name="arguments">Command arguments.</param>
        /// <param name="parameters">Request parameters.</param>
        Task<MqttResult<IList<EntityScope>>> TasksScopesGet(EntitiesScopesGetArguments arguments, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'TasksScopesSet' request.
        /// </summary>
        /// <param name="arguments">Command arguments.</param>
        /// <param name="parameters">Request parameters.</param>
        Task<MqttResult<EntitiesScopesSetResponse>> TasksScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null);

        /// <summary>
        ///     Sends 'ScheduleUnfold' request.
        /// </summary>
        /// <param name="arguments">Command arguments.</param>
        /// <param name="parameters">Request parameters.</param>
        Task<MqttResult<PeriodicScheduleUnfoldResponse>> ScheduleUnfold(PeriodicScheduleUnfoldArguments arguments, RequestParameters parameters = null);
    }
}
