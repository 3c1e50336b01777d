using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivimex;
using Brivimex.API;
using Brivimex.API.Events;
using Brivimex.API.Commands;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Segment.Service.Storage.WorktimeSchedule.Events;
using Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage
{
    /// <summary>
    /// Client implementing storage worktimeschedules service interface <see cref="IStorageWorktimeScheduleService"/>.
    /// </summary>
    public interface IStorageWorktimeScheduleServiceClient : IRemoteEndpoint
    {
        #region Events
        /// <summary>
        /// Handling of the <see cref="WorktimeSchedulesAddedEvent"/> event.
        /// </summary>
        IDeliverySubscription<WorktimeSchedulesAddedEvent> WorktimeSchedulesAdded { get; }

        /// <summary>
        /// Handling of the <see cref="WorktimeSchedulesModifiedEvent"/> event.
        /// </summary>
        IDeliverySubscription<WorktimeSchedulesModifiedEvent> WorktimeSchedulesModified { get; }

        /// <summary>
        /// Handling of the <see cref="WorktimeSchedulesDeletedEvent"/> event.
        /// </summary>
        IDeliverySubscription<WorktimeSchedulesDeletedEvent> WorktimeSchedulesDeleted { get; }

        /// <summary>
        /// Handling of the <see cref="EntityScopesModifiedEvent"/> event.
        /// </summary>
        IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }
        #endregion
        #region Requests: Worktimeschedules
        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.List(Pagination)"/> to the service.
        /// </summary>
        /// <param name="pagination">Results pagination.</param>
        /// <returns>Command response.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<WorktimeSchedulesListResponse>> List(Pagination pagination = default, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.Get(Guid)"/> to the service.
        /// </summary>
        /// <param name="worktimeScheduleId">WorktimeSchedule ID.</param>
        /// <returns>Worktimeschedule.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<WorktimeScheduleDto>> Get(Guid worktimeScheduleId, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.Get(IEnumerable{Guid})"/> to the service.
        /// </summary>
        /// <param name="worktimeSchedulesIds">Worktimeschedules IDs.</param>
        /// <returns>Worktimeschedules. Each worktimeschedule can have null value if was not found.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<IList<WorktimeScheduleDto>>> Get(IEnumerable<Guid> worktimeSchedulesIds, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.Get(string)"/> to the service.
        /// </summary>
        /// <param name="worktimeScheduleId">WorktimeSchedule ID.</param>
        /// <returns>Worktimeschedule.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<WorktimeScheduleDto>> Get(string worktimeScheduleId, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.Get(IEnumerable{string})"/> to the service.
        /// </summary>
        /// <param name="worktimeSchedulesIds">Worktimeschedules IDs.</param>
        /// <returns>Worktimeschedules. Each worktimeschedule can have null value if was not found.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<IList<WorktimeScheduleDto>>> Get(IEnumerable<string> worktimeSchedulesIds, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.GetBySubjectId(Guid)"/> to the service.
        /// </summary>
        /// <param name="subjectId">Subject ID.</param>
        /// <returns>Worktimeschedules.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<IList<WorktimeScheduleDto>>> GetBySubjectId(Guid subjectId, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.GetBySubjectsIds(IEnumerable{Guid})"/> to the service.
        /// </summary>
        /// <param name="subjectsIds">Subjects IDs.</param>
        /// <returns>Worktimeschedules.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<IList<WorktimeScheduleDto>>> GetBySubjectsIds(IEnumerable<Guid> subjectsIds, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.GetBySubjectId(string)"/> to the service.
        /// </summary>
        /// <param name="subjectId">Subject ID.</param>
        /// <returns>Worktimeschedules.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<IList<WorktimeScheduleDto>>> GetBySubjectId(string subjectId, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.GetBySubjectsIds(IEnumerable{string})"/> to the service.
        /// </summary>
        /// <param name="subjectsIds">Subjects IDs.</param>
        /// <returns>Worktimeschedules.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<IList<WorktimeScheduleDto>>> GetBySubjectsIds(IEnumerable<string> subjectsIds, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.Add(WorktimeScheduleAddDto)"/> to the service.
        /// </summary>
        /// <param name="item">Worktimeschedule to add in a form of <see cref="WorktimeScheduleAddDto"/>.</param>
        /// <returns>Result value of command <see cref="Result{T}"/> in the form of <see cref="WorktimeScheduleDto"/> of the added worktimeschedule.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<WorktimeScheduleDto>> Add(WorktimeScheduleAddDto item, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.Add(IEnumerable{WorktimeScheduleAddDto})"/> to the service.
        /// </summary>
        /// <param name="items">Worktimeschedules to add.</param>
        /// <returns>Result value of command <see cref="Result{T}"/> in the form of <see cref="WorktimeScheduleDto"/> of the added worktimeschedules.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<IList<WorktimeScheduleDto>>> Add(IEnumerable<WorktimeScheduleAddDto> items, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.Modify(WorktimeScheduleModifyDto)"/> to the service.
        /// </summary>
        /// <param name="item">Worktimeschedule to modify in a form of <see cref="WorktimeScheduleModifyDto"/>.</param>
        /// <returns>Modify command response.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<WorktimeSchedulesModifyResponse>> Modify(WorktimeScheduleModifyDto item, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.Modify(IEnumerable{WorktimeScheduleModifyDto})"/> to the service.
        /// </summary>
        /// <param name="items">Worktimeschedules to modify.</param>
        /// <returns>Modify command response.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<WorktimeSchedulesModifyResponse>> Modify(IEnumerable<WorktimeScheduleModifyDto> items, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.Delete(Guid)"/> to the service.
        /// </summary>
        /// <param name="worktimeScheduleId">Worktimeschedule ID.</param>
        /// <returns>Result value of command <see cref="Result{T}"/> in the form of <see cref="WorktimeScheduleDto"/> of the deleted worktimeschedule.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<WorktimeScheduleDto>> Delete(Guid worktimeScheduleId, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.Delete(IEnumerable{Guid})"/> to the service.
        /// </summary>
        /// <param name="worktimeSchedulesIds">Worktimeschedules IDs.</param>
        /// <returns>Result value of command <see cref="Result{T}"/> in the form of <see cref="WorktimeScheduleDto"/> of the deleted worktimeschedules.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<IList<WorktimeScheduleDto>>> Delete(IEnumerable<Guid> worktimeSchedulesIds, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.Delete(string)"/> to the service.
        /// </summary>
        /// <param name="worktimeScheduleId">Worktimeschedule ID.</param>
        /// <returns>Result value of command <see cref="Result{T}"/> in the form of <see cref="WorktimeScheduleDto"/> of the deleted worktimeschedule.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<WorktimeScheduleDto>> Delete(string worktimeScheduleId, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.Delete(IEnumerable{string})"/> to the service.
        /// </summary>
        /// <param name="worktimeSchedulesIds">Worktimeschedules IDs.</param>
        /// <returns>Result value of command <see cref="Result{T}"/> in the form of <see cref="WorktimeScheduleDto"/> of the deleted worktimeschedules.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<IList<WorktimeScheduleDto>>> Delete(IEnumerable<string> worktimeSchedulesIds, RequestParameters parameters = default);
        #endregion
        #region Requests: Worktimeschedule access scopes
        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.ScopesGet(string)"/> to the service.
        /// </summary>
        /// <param name="worktimeScheduleId">Worktimeschedule ID.</param>
        /// <returns>Worktimeschedule entity scope.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<EntityScope>> ScopesGet(string worktimeScheduleId, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.ScopesGet(IEnumerable{string})"/> to the service.
        /// </summary>
        /// <param name="worktimeSchedulesIds">Worktimeschedules IDs.</param>
        /// <returns>Worktimeschedules entities scopes. Each scope can have null value in case that worktimeschedule was not found<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<string> worktimeSchedulesIds, RequestParameters parameters = default);

        /// <summary>
        /// Sends command <see cref="IStorageWorktimeScheduleService.ScopesSet(EntitiesScopesSetArguments)"/> to the service.
        /// </summary>
        /// <param name="arguments"><see cref="EntitiesScopesSetArguments"/> arguments containing Worktimeschedules IDs and Owners groups IDs.</param>
        /// <returns>Command response.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = default);
        #endregion
    }
}
