/*
 * Declares the client contract for a remote access-schedule storage endpoint: four event
 * subscriptions and async requests for listing, reading, adding, modifying, deleting and scoping
 * schedules, each returning a Task of MqttResult. Reads and deletes accept either Guid or string
 * ids, in single and batch forms, and every method takes an optional RequestParameters defaulting
 * to null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.AccessSchedule.Commands;
using Brivimex.Segment.Service.Storage.AccessSchedule.Dto;
using Brivimex.Segment.Service.Storage.AccessSchedule.Events;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    public interface IStorageAccessScheduleServiceClient : IRemoteEndpoint
    {
        /// <summary>
        /// ScopesModified uses the same EntityScopesModifiedEvent type as the access-group and
        /// access-point clients, so one handler type can serve all three, while the added, modified
        /// and deleted events are schedule-specific.
        /// </summary>
        IDeliverySubscription<AccessSchedulesAddedEvent> AccessSchedulesAdded { get; }
        IDeliverySubscription<AccessSchedulesModifiedEvent> AccessSchedulesModified { get; }
        IDeliverySubscription<AccessSchedulesDeletedEvent> AccessSchedulesDeleted { get; }
        IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }

        Task<MqttResult<AccessSchedulesListResponse>> List(Pagination pagination = null, RequestParameters parameters = null);

        Task<MqttResult<AccessScheduleDto>> Get(Guid accessScheduleId, RequestParameters parameters = null);

        Task<MqttResult<IList<AccessScheduleDto>>> Get(IEnumerable<Guid> accessSchedulesIds, RequestParameters parameters = null);

        Task<MqttResult<AccessScheduleDto>> Get(string accessScheduleId, RequestParameters parameters = null);

        Task<MqttResult<IList<AccessScheduleDto>>> Get(IEnumerable<string> accessSchedulesIds, RequestParameters parameters = null);

        /// <summary>
        /// Add returns an AccessScheduleDto rather than echoing the AccessScheduleAddDto it was
        /// given; the batch form returns an IList of them.
        /// </summary>
        Task<MqttResult<AccessScheduleDto>> Add(AccessScheduleAddDto item, RequestParameters parameters = null);

        Task<MqttResult<IList<AccessScheduleDto>>> Add(IEnumerable<AccessScheduleAddDto> items, RequestParameters parameters = null);

        /// <summary>
        /// Both Modify overloads return AccessSchedulesModifyResponse, so single and batch edits
        /// share one reply shape.
        /// </summary>
        Task<MqttResult<AccessSchedulesModifyResponse>> Modify(AccessScheduleModifyDto item, RequestParameters parameters = null);

        Task<MqttResult<AccessSchedulesModifyResponse>> Modify(IEnumerable<AccessScheduleModifyDto> items, RequestParameters parameters = null);

        Task<MqttResult<AccessScheduleDto>> Delete(Guid accessScheduleId, RequestParameters parameters = null);

        Task<MqttResult<IList<AccessScheduleDto>>> Delete(IEnumerable<Guid> accessSchedulesIds, RequestParameters parameters = null);

        Task<MqttResult<AccessScheduleDto>> Delete(string accessScheduleId, RequestParameters parameters = null);

        Task<MqttResult<IList<AccessScheduleDto>>> Delete(IEnumerable<string> accessSchedulesIds, RequestParameters parameters = null);

        /// <summary>
        /// ScopesGet has only string-keyed overloads, unlike Get and Delete.
        /// </summary>
        Task<MqttResult<EntityScope>> ScopesGet(string accessScheduleId, RequestParameters parameters = null);

        Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<string> accessSchedulesIds, RequestParameters parameters = null);

        Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null);
    }
}
