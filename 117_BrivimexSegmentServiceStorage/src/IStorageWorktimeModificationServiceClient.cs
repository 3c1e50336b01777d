/*
 * Declares the client contract for a remote worktime-modification storage service, with three
 * event subscriptions plus asynchronous list, query, get, add, modify and delete requests. Each
 * request returns a Task wrapping an MqttResult and takes an optional RequestParameters last. Get,
 * add, modify and delete each come in single and batch forms, with Guid and string overloads
 * wherever an id is taken.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.WorktimeModification.Commands;
using Brivimex.Segment.Service.Storage.WorktimeModification.Dto;
using Brivimex.Segment.Service.Storage.WorktimeModification.Events;
using Brivimex.Segment.Service.Storage.WorktimeModification.Filters;
using Brivimex.Service;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage
{
    public interface IStorageWorktimeModificationServiceClient: IRemoteEndpoint
    {

        IDeliverySubscription<WorktimeModificationsAddedEvent> WorktimeModificationsAdded { get; }
        IDeliverySubscription<WorktimeModificationsModifiedEvent> WorktimeModificationsModified { get; }
        IDeliverySubscription<WorktimeModificationsDeletedEvent> WorktimeModificationsDeleted { get; }

        /// <summary>
        /// Accepts only Pagination, with no filter, and falls back to its default when it is
        /// omitted.
        /// </summary>
        Task<MqttResult<WorktimeModificationsListResponse>> List(Pagination pagination = default, RequestParameters? parameters = default);
        /// <summary>
        /// There are two query paths. Query takes one arguments object, while QueryQl takes a
        /// required filter and lets fieldSet, pagination and sort default when omitted.
        /// </summary>
        Task<MqttResult<WorktimeModificationsQueryResponse>> Query(WorktimeModificationsQueryArguments arguments, RequestParameters? parameters = default);
        Task<MqttResult<WorktimeModificationsQueryQlResponse>> QueryQl
        ( WorktimeModificationFilter filter
        , string fieldSet = default
        , Pagination pagination = default
        , Sort sort = default
        , RequestParameters? parameters = default);
        /// <summary>
        /// As with the deletes below, a single id returns one WorktimeModificationDto and an
        /// IEnumerable of ids returns an IList of them.
        /// </summary>
        Task<MqttResult<WorktimeModificationDto>> Get(Guid WorktimeModificationId, RequestParameters? parameters = default);
        Task<MqttResult<IList<WorktimeModificationDto>>> Get(IEnumerable<Guid> WorktimeModificationsIds, RequestParameters? parameters = default);
        Task<MqttResult<WorktimeModificationDto>> Get(string WorktimeModificationId, RequestParameters? parameters = default);
        Task<MqttResult<IList<WorktimeModificationDto>>> Get(IEnumerable<string> WorktimeModificationsIds, RequestParameters? parameters = default);
        /// <summary>
        /// Add returns WorktimeModificationDto values, one or a list, whereas both Modify forms
        /// report through the shared WorktimeModificationsModifyResponse type.
        /// </summary>
        Task<MqttResult<WorktimeModificationDto>> Add(WorktimeModificationAddDto item, RequestParameters? parameters = default);
        Task<MqttResult<IList<WorktimeModificationDto>>> Add(IEnumerable<WorktimeModificationAddDto> items, RequestParameters? parameters = default);
        Task<MqttResult<WorktimeModificationsModifyResponse>> Modify(WorktimeModificationModifyDto item, RequestParameters? parameters = default);
        Task<MqttResult<WorktimeModificationsModifyResponse>> Modify(IEnumerable<WorktimeModificationModifyDto> items, RequestParameters? parameters = default);
        Task<MqttResult<WorktimeModificationDto>> Delete(Guid WorktimeModificationId, RequestParameters? parameters = default);
        Task<MqttResult<IList<WorktimeModificationDto>>> Delete(IEnumerable<Guid> WorktimeModificationsIds, RequestParameters? parameters = default);
        Task<MqttResult<WorktimeModificationDto>> Delete(string WorktimeModificationId, RequestParameters? parameters = default);
        Task<MqttResult<IList<WorktimeModificationDto>>> Delete(IEnumerable<string> WorktimeModificationsIds, RequestParameters? parameters = default);

    }
}
