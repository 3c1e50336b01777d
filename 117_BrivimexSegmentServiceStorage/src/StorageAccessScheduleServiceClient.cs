/*
 * Sends access schedule commands to a remote access schedule manager over the message bus and
 * exposes its change events as typed subscriptions. Each operation wraps its arguments in a
 * command, awaits the reply and turns the delivery into an MqttResult, either as the whole
 * response or by projecting the response's Items. Guid overloads convert identifiers to strings
 * and forward to the string overloads, so both paths send the same command. Scope reads and writes
 * are addressed by an explicit command name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Service;
using Brivimex.Segment.Service.Storage.AccessSchedule;
using Brivimex.Segment.Service.Storage.AccessSchedule.Commands;
using Brivimex.Segment.Service.Storage.AccessSchedule.Events;
using Brivimex.Segment.Service.Storage.AccessSchedule.Dto;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageAccessScheduleServiceClient : RemoteEndpoint, IStorageAccessScheduleServiceClient
    {
        /// <summary>
        /// Binds the access schedule API signature to the given node and registers the endpoint
        /// under the name access_schedule_manager. The factories pass either a caller-chosen node
        /// or the context's own node.
        /// </summary>
        public StorageAccessScheduleServiceClient(IServiceContext context, string node = default, ILogger<IStorageAccessScheduleServiceClient> logger = default) 
            : base(context, AccessScheduleAPI.Signature.WithNode(node), "access_schedule_manager", logger)
        {
            // The subscriptions are created during construction, which in the factories always
            // comes before Initialize is awaited. The properties that hold them have no setters.
            AccessSchedulesAdded = Events.CreateTypedSubscription<AccessSchedulesAddedEvent>();
            AccessSchedulesModified = Events.CreateTypedSubscription<AccessSchedulesModifiedEvent>();
            AccessSchedulesDeleted = Events.CreateTypedSubscription<AccessSchedulesDeletedEvent>();
            ScopesModified = Events.CreateTypedSubscription<EntityScopesModifiedEvent>();
        }

        /// <summary>
        /// FromType is called on every read of this property; the result is not stored in a field.
        /// </summary>
        public override IApiEndpointMetadata API => ApiMetadata.FromType<AccessScheduleAPI>();

        public IDeliverySubscription<AccessSchedulesAddedEvent> AccessSchedulesAdded { get; }

        public IDeliverySubscription<AccessSchedulesModifiedEvent> AccessSchedulesModified { get; }

        public IDeliverySubscription<AccessSchedulesDeletedEvent> AccessSchedulesDeleted { get; }

        public IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }

        /// <summary>
        /// Returns the full list response rather than a projected item list. A default pagination
        /// is handed to the arguments as it is.
        /// </summary>
        public async Task<MqttResult<AccessSchedulesListResponse>> List(Pagination pagination = default, RequestParameters parameters = default)
            => await Command(new AccessSchedulesListArguments(pagination), parameters).AsMqttResult<AccessSchedulesListResponse>();

        public async Task<MqttResult<AccessScheduleDto>> Get(Guid accessScheduleId, RequestParameters parameters = null)
            => await Get(accessScheduleId.ToString(), parameters);

        /// <summary>
        /// For two Guids the selector yields their two string forms, and the call continues in the
        /// batch string overload as one command.
        /// </summary>
        public async Task<MqttResult<IList<AccessScheduleDto>>> Get(IEnumerable<Guid> accessSchedulesIds, RequestParameters parameters = null)
            => await Get(accessSchedulesIds.Select(x => x.ToString()), parameters);

        /// <summary>
        /// Sends a get carrying one id and keeps only the first returned item. When Items is null
        /// or empty, the result value is null.
        /// </summary>
        public async Task<MqttResult<AccessScheduleDto>> Get(string accessScheduleId, RequestParameters parameters = null)
            => await Command(new AccessSchedulesGetArguments(accessScheduleId), parameters)
                .AsMqttResult(delivery => delivery.GetPayload<AccessSchedulesGetResponse>().Items?.FirstOrDefault());

        /// <summary>
        /// Unlike the single-id form, Items goes through EmptyIfNull instead of the
        /// null-conditional, and the whole list is returned.
        /// </summary>
        public async Task<MqttResult<IList<AccessScheduleDto>>> Get(IEnumerable<string> accessSchedulesIds, RequestParameters parameters = null)
            => await Command(new AccessSchedulesGetArguments(accessSchedulesIds), parameters)
                .AsMqttResult(delivery => delivery.GetPayload<AccessSchedulesGetResponse>().Items.EmptyIfNull());

        public async Task<MqttResult<AccessScheduleDto>> Add(AccessScheduleAddDto item, RequestParameters parameters = null)
            => await Command(new AccessSchedulesAddArguments(item), parameters)
                .AsMqttResult(delivery => delivery.GetPayload<AccessSchedulesAddResponse>().Items?.FirstOrDefault());

        public async Task<MqttResult<IList<AccessScheduleDto>>> Add(IEnumerable<AccessScheduleAddDto> items, RequestParameters parameters = null)
            => await Command(new AccessSchedulesAddArguments(items), parameters)
                .AsMqttResult(delivery => delivery.GetPayload<AccessSchedulesAddResponse>().Items.EmptyIfNull());

        /// <summary>
        /// Both Modify forms return the whole modify response, with no projection to schedule
        /// items.
        /// </summary>
        public async Task<MqttResult<AccessSchedulesModifyResponse>> Modify(AccessScheduleModifyDto item, RequestParameters parameters = null)
            => await Command(new AccessSchedulesModifyArguments(item), parameters)
                .AsMqttResult<AccessSchedulesModifyResponse>();

        public async Task<MqttResult<AccessSchedulesModifyResponse>> Modify(IEnumerable<AccessScheduleModifyDto> items, RequestParameters parameters = null)
            => await Command(new AccessSchedulesModifyArguments(items), parameters)
                .AsMqttResult<AccessSchedulesModifyResponse>();

        public async Task<MqttResult<AccessScheduleDto>> Delete(Guid accessScheduleId, RequestParameters parameters = null)
            => await Delete(accessScheduleId.ToString(), parameters);

        /// <summary>
        /// The batch delete overloads give parameters no default, so callers must pass a value,
        /// which may be null.
        /// </summary>
        public async Task<MqttResult<IList<AccessScheduleDto>>> Delete(IEnumerable<Guid> accessSchedulesIds, RequestParameters parameters) 
            => await Delete(accessSchedulesIds.Select(x => x.ToString()), parameters);

        /// <summary>
        /// As with Get, deletion yields the first item of the response's Items, or null when there
        /// are none.
        /// </summary>
        public async Task<MqttResult<AccessScheduleDto>> Delete(string accessScheduleId, RequestParameters parameters = null)
            => await Command(new AccessSchedulesDeleteArguments(accessScheduleId), parameters)
                .AsMqttResult(delivery => delivery.GetPayload<AccessSchedulesDeleteResponse>().Items?.FirstOrDefault());

        public async Task<MqttResult<IList<AccessScheduleDto>>> Delete(IEnumerable<string> accessSchedulesIds, RequestParameters parameters)
            => await Command(new AccessSchedulesDeleteArguments(accessSchedulesIds), parameters)
                .AsMqttResult(delivery => delivery.GetPayload<AccessSchedulesDeleteResponse>().Items.EmptyIfNull());

        /// <summary>
        /// Scope commands pass a tuple of command name and arguments, naming scopes_get explicitly.
        /// The single form takes the first returned EntityScope, or null.
        /// </summary>
        public async Task<MqttResult<EntityScope>> ScopesGet(string accessScheduleId, RequestParameters parameters = null)
            => await Command(("scopes_get", new EntitiesScopesGetArguments(accessScheduleId)), parameters)
                .AsMqttResult(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items?.FirstOrDefault());

        public async Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<string> accessSchedulesIds, RequestParameters parameters = null)
            => await Command(("scopes_get", new EntitiesScopesGetArguments(accessSchedulesIds)), parameters)
                .AsMqttResult(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items.EmptyIfNull());

        /// <summary>
        /// The caller builds the arguments, and the whole scopes_set response is returned.
        /// </summary>
        public async Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null)
            => await Command(("scopes_set", arguments), parameters).AsMqttResult<EntitiesScopesSetResponse>();
    }
}
