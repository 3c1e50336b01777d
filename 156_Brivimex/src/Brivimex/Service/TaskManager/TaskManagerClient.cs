/*
 * Typed client for the task manager endpoint on a node, with one method per remote operation. Each
 * method wraps its input in an arguments object, sends it through the base Command, and turns the
 * delivery into an MqttResult. Some methods return the full response payload; others extract a
 * single item from it. Single-item methods reuse the batch argument types with one id or DTO.
 */
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.TaskManager.Commands.TaskManager;
using Brivimex.Service.TaskManager.Dto;
using Brivimex.Service.TaskManager.Events.TaskManager;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xtensions = Brivimex.Xtensions;

namespace Brivimex.Service.TaskManager;

public class TaskManagerClient : RemoteEndpoint, ITaskManagerClient
{
   public TaskManagerClient(IServiceContext context, string? node = null, ILogger<TaskManagerClient>? logger = null)
      : base(
         context, TaskManagerAPI.Signature.WithNode(node), "task_manager", logger)
   {
      // The subscription is created in the constructor, so it already exists when the factories
      // await Initialize.
      TasksModified = Events.CreateTypedSubscription<TasksModifiedEvent>();
   }

   /// <summary>
   /// This is expression-bodied, so FromType runs again on every access.
   /// </summary>
   public override IApiEndpointMetadata API => Brivimex.API.ApiMetadata.FromType<TaskManagerAPI>();

   public IDeliverySubscription<TasksModifiedEvent> TasksModified { get; }

   #region TASKS.LIST

   public Task<MqttResult<TasksListResponse>> TasksList(TasksListArguments arguments,
      RequestParameters? parameters = default)
   {
      return Command(arguments, parameters).AsMqttResult<TasksListResponse>();
   }

   #endregion

   #region TASK.GET

   /// <summary>
   /// This sends a batch get with one id and returns the first item of the response. The result is
   /// null when Items is null or empty; for example, an unknown id with an empty Items list gives
   /// null rather than an error.
   /// </summary>
   public Task<MqttResult<TaskDto?>> TaskGet(string id, RequestParameters? parameters = default)
   {
      return
         Command(new TasksGetArguments(id), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<TasksGetResponse>().Items?.FirstOrDefault());
   }

   #endregion

   #region TASKS.GET

   public Task<MqttResult<TasksGetResponse>> TasksGet(
      IEnumerable<string> ids, RequestParameters? parameters = default)
   {
      return
         Command(new TasksGetArguments(ids), parameters)
            .AsMqttResult<TasksGetResponse>();
   }

   #endregion

   #region TASK.ADD

   /// <summary>
   /// This unwraps the response the same way TaskGet does, so the caller gets the created task or
   /// null. A missing Items list and an empty one look the same to the caller.
   /// </summary>
   public Task<MqttResult<TaskDto?>> TaskAdd(TaskAddDto task, RequestParameters? parameters = default)
   {
      return Command(new TasksAddArguments(task), parameters)
         .AsMqttResult(delivery =>
            delivery.GetPayload<TasksAddResponse>().Items?.FirstOrDefault());
   }

   #endregion

   #region TASKS.ADD

   public Task<MqttResult<TasksAddResponse>> TasksAdd(
      IEnumerable<TaskAddDto> tasks, RequestParameters? parameters = default)
   {
      return Command(new TasksAddArguments(tasks), parameters).AsMqttResult<TasksAddResponse>();
   }

   #endregion

   #region TASK.MODIFY

   /// <summary>
   /// Unlike TaskGet and TaskAdd, this returns the whole modify response rather than one item.
   /// </summary>
   public Task<MqttResult<TasksModifyResponse>> TaskModify(
      TaskMutationDto task, RequestParameters? parameters = default)
   {
      return Command(new TasksModifyArguments(task), parameters).AsMqttResult<TasksModifyResponse>();
   }

   #endregion

   #region TASKS.MODIFY

   public Task<MqttResult<TasksModifyResponse>> TasksModify(
      IEnumerable<TaskMutationDto> tasks, RequestParameters? parameters = default)
   {
      return Command(new TasksModifyArguments(tasks), parameters).AsMqttResult<TasksModifyResponse>();
   }

   #endregion

   #region TASK.DELETE

   public Task<MqttResult<TasksDeleteResponse>> TaskDelete(string id, RequestParameters? parameters = default)
   {
      // This wraps the id in a one-element array and delegates to TasksDelete, so both methods
      // follow the same path.
      return TasksDelete(new[] { id }, parameters);
   }

   #endregion

   #region TASKS.DELETE

   public Task<MqttResult<TasksDeleteResponse>> TasksDelete(
      IEnumerable<string> ids, RequestParameters? parameters = default)
   {
      return Command(new TasksDeleteArguments(ids), parameters).AsMqttResult<TasksDeleteResponse>();
   }

   #endregion

   #region TASKS.QUERY

   public Task<MqttResult<TasksQueryResponse>> TasksQuery(
      TasksQueryArguments arguments, RequestParameters? parameters = default)
   {
      return Command(arguments, parameters).AsMqttResult<TasksQueryResponse>();
   }

   #endregion

   #region TASKS.START

   public Task<MqttResult> TasksStart(TasksStartArguments arguments, RequestParameters? parameters = null)
   {
      // TasksStart and TasksExecute take the same argument type. They differ only by the name
      // paired with it in this tuple, so changing either string changes which remote command runs.
      return Command(("tasks_start", arguments), parameters);
   }

   #endregion

   #region TASKS.EXECUTE

   public Task<MqttResult> TasksExecute(TasksStartArguments arguments, RequestParameters? parameters = null)
   {
      return Command(("tasks_execute", arguments), parameters);
   }

   #endregion

   #region TASKS.STOP

   public Task<MqttResult> TasksStop(TasksStopArguments arguments, RequestParameters? parameters = null)
   {
      // Unlike TasksStart and TasksExecute, no name is paired with the arguments here; only the
      // argument object is passed.
      return Command(arguments, parameters);
   }

   #endregion

   #region TASK_ACTIONS.LIST

   public Task<MqttResult<TaskActionsListResponse>> TaskActionsList(
      TaskActionsListArguments arguments, RequestParameters? parameters = null)
   {
      return Command(arguments, parameters).AsMqttResult<TaskActionsListResponse>();
   }

   #endregion

   #region TASKS.SCOPES.GET

   public Task<MqttResult<IList<EntityScope>>> TasksScopesGet(EntitiesScopesGetArguments arguments,
      RequestParameters? parameters = null)
   {
      // Items is cast to IList<EntityScope> before EmptyIfNull is applied. A null Items passes the
      // cast, but a non-null collection that does not implement that interface throws
      // InvalidCastException.
      return
         Command(arguments, parameters)
            .AsMqttResult<IList<EntityScope>>(delivery =>
               ((IList<EntityScope>)delivery.GetPayload<EntitiesScopesGetResponse>().Items).EmptyIfNull());
   }

   #endregion

   #region TASKS.SCOPES.SET

   public Task<MqttResult<EntitiesScopesSetResponse>> TasksScopesSet(EntitiesScopesSetArguments arguments,
      RequestParameters? parameters = null)
   {
      // The selector returns the payload unchanged, so the result is the full scopes-set response.
      return Command(arguments, parameters)
         .AsMqttResult(delivery =>
            delivery.GetPayload<EntitiesScopesSetResponse>());
   }

   #endregion

   #region TASKS.DISABLE

   public Task<MqttResult<TasksModifyResponse>> TasksDisable(TasksDisableArguments arguments,
      RequestParameters? parameters = default)
   {
      return Command(arguments, parameters).AsMqttResult<TasksModifyResponse>();
   }

   /// <summary>
   /// The three TasksDisable and TaskDisable overloads differ only in how TasksDisableArguments is
   /// built: from a prepared object, an id list, or one id. All of them return the modify response
   /// type.
   /// </summary>
   public Task<MqttResult<TasksModifyResponse>> TasksDisable(IEnumerable<string> ids,
      RequestParameters? parameters = default)
   {
      return Command(new TasksDisableArguments(ids), parameters).AsMqttResult<TasksModifyResponse>();
   }

   public Task<MqttResult<TasksModifyResponse>> TaskDisable(string id, RequestParameters? parameters = default)
   {
      return Command(new TasksDisableArguments(id), parameters).AsMqttResult<TasksModifyResponse>();
   }

   #endregion

   #region TASKS.ENABLE

   public Task<MqttResult<TasksModifyResponse>> TasksEnable(TasksEnableArguments arguments,
      RequestParameters? parameters = default)
   {
      return Command(arguments, parameters).AsMqttResult<TasksModifyResponse>();
   }

   /// <summary>
   /// Mirrors the disable overloads, building TasksEnableArguments from an id list here or from one
   /// id below.
   /// </summary>
   public Task<MqttResult<TasksModifyResponse>> TasksEnable(IEnumerable<string> ids,
      RequestParameters? parameters = default)
   {
      return Command(new TasksEnableArguments(ids), parameters).AsMqttResult<TasksModifyResponse>();
   }

   public Task<MqttResult<TasksModifyResponse>> TaskEnable(string id, RequestParameters? parameters = default)
   {
      return Command(new TasksEnableArguments(id), parameters).AsMqttResult<TasksModifyResponse>();
   }

   #endregion

   #region PERIODIC_SCHEDULE.UNFOLD

   public Task<MqttResult<PeriodicScheduleUnfoldResponse>> ScheduleUnfold(PeriodicScheduleUnfoldArguments arguments,
      RequestParameters? parameters = null)
   {
      return Command(arguments, parameters).AsMqttResult<PeriodicScheduleUnfoldResponse>();
   }

   #endregion
}
