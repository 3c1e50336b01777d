/*
 * Client for a remote access-group endpoint on an MQTT-based bus. Each operation builds a typed
 * arguments object, sends it through the inherited Command call, and converts the delivery with
 * AsMqttResult. Guid overloads turn ids into strings and forward to the string overloads, which do
 * the actual send. Single-item calls keep the first element of the response's Items, while batch
 * calls return Items through EmptyIfNull. The four event subscriptions are created once in the
 * constructor and exposed as get-only properties.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Brivimex.API.Commands;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Segment.Service.Storage.AccessGroup;
using Brivimex.Segment.Service.Storage.AccessGroup.Commands;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using Brivimex.Segment.Service.Storage.AccessGroup.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage
{
    /// <summary>
    /// Command and Events come from RemoteEndpoint; the factory calls Initialize on each instance
    /// right after constructing it.
    /// </summary>
    internal class StorageAccessGroupServiceClient : RemoteEndpoint, IStorageAccessGroupServiceClient
    {
        /// <summary>
        /// node defaults to null and goes unchanged into WithNode to form the signature; logger may
        /// be null, since the factory passes whatever the service provider returns.
        /// </summary>
        public StorageAccessGroupServiceClient(IServiceContext context, string node = default, Microsoft.Extensions.Logging.ILogger<IStorageAccessGroupServiceClient> logger = null) : base(context,
            AccessGroupAPI.Signature.WithNode(node), "access_group_manager", logger)
        {
            // Subscriptions are created here, before the factory calls Initialize, and each
            // get-only property keeps this single instance for the client's lifetime.
            AccessGroupsAdded = Events.CreateTypedSubscription<AccessGroupsAddedEvent>();
            AccessGroupsModified = Events.CreateTypedSubscription<AccessGroupsModifiedEvent>();
            AccessGroupsDeleted = Events.CreateTypedSubscription<AccessGroupsDeletedEvent>();
            ScopesModified = Events.CreateTypedSubscription<API.Events.EntityScopesModifiedEvent>();
        }

        /// <summary>
        /// Expression-bodied, so the metadata is built from AccessGroupAPI again on every read.
        /// </summary>
        public override Brivimex.API.Metadata.IApiEndpointMetadata API => Brivimex.API.ApiMetadata.FromType<AccessGroupAPI>();

        public IDeliverySubscription<AccessGroupsAddedEvent> AccessGroupsAdded { get; }

        public IDeliverySubscription<AccessGroupsModifiedEvent> AccessGroupsModified { get; }

        public IDeliverySubscription<AccessGroupsDeletedEvent> AccessGroupsDeleted { get; }

        public IDeliverySubscription<API.Events.EntityScopesModifiedEvent> ScopesModified { get; }

        /// <summary>
        /// A null pagination is passed straight into the arguments; the whole list response is
        /// returned rather than its unwrapped Items.
        /// </summary>
        public async Task<MqttResult<AccessGroupsListResponse>> List(Brivimex.Pagination pagination = null, RequestParameters parameters = null) 
            => await Command(new AccessGroupsListArguments(pagination), parameters).AsMqttResult<AccessGroupsListResponse>();

        /// <summary>
        /// Guid.ToString gives the hyphenated 32-digit form, so this sends exactly what the string
        /// overload sends for that text.
        /// </summary>
        public async Task<MqttResult<AccessGroupDto>> Get(Guid accessGroupId, RequestParameters parameters) => await Get(accessGroupId.ToString(), parameters);

        public async Task<MqttResult<IList<AccessGroupDto>>> Get(IEnumerable<Guid> accessGroupsIds, RequestParameters parameters = null) => 
            await Get(accessGroupsIds.Select(x => x.ToString()), parameters);

        /// <summary>
        /// Items?.FirstOrDefault() yields null both when Items is null and when it is empty, so an
        /// id with no match gives a null value.
        /// </summary>
        public async Task<MqttResult<AccessGroupDto>> Get(string accessGroupId, RequestParameters parameters) =>
            await Command(new AccessGroupsGetArguments(accessGroupId), parameters).AsMqttResult(delivery => delivery.GetPayload<AccessGroupsGetResponse>().Items?.FirstOrDefault());

        /// <summary>
        /// Unlike the single-id overload, which keeps one element, this returns every returned
        /// item, passed through EmptyIfNull.
        /// </summary>
        public async Task<MqttResult<IList<AccessGroupDto>>> Get(IEnumerable<string> accessGroupsIds, RequestParameters parameters = null) =>
            await Command(new AccessGroupsGetArguments(accessGroupsIds), parameters).AsMqttResult(delivery => delivery.GetPayload<AccessGroupsGetResponse>().Items.EmptyIfNull());


        /// <summary>
        /// Same unwrapping as the single Get: the first returned item, or null when Items is null
        /// or empty.
        /// </summary>
        public async Task<MqttResult<AccessGroupDto>> Add(AccessGroupAddDto item, RequestParameters parameters = null) =>
            await Command(new AccessGroupsAddArguments(item), parameters).AsMqttResult(delivery => delivery.GetPayload<AccessGroupsAddResponse>().Items?.FirstOrDefault());
        
        public async Task<MqttResult<IList<AccessGroupDto>>> Add(IEnumerable<AccessGroupAddDto> items, RequestParameters parameters = null) =>
            await Command(new AccessGroupsAddArguments(items), parameters).AsMqttResult(delivery => delivery.GetPayload<AccessGroupsAddResponse>().Items.EmptyIfNull());

        /// <summary>
        /// Both Modify overloads return the raw response instead of unwrapping modified DTOs.
        /// </summary>
        public async Task<MqttResult<AccessGroupsModifyResponse>> Modify(AccessGroupModifyDto item, RequestParameters parameters = null) =>
            await Command(new AccessGroupsModifyArguments(item), parameters).AsMqttResult<AccessGroupsModifyResponse>();
        
        public async Task<MqttResult<AccessGroupsModifyResponse>> Modify(IEnumerable<AccessGroupModifyDto> items, RequestParameters parameters = null) =>
            await Command(new AccessGroupsModifyArguments(items), parameters).AsMqttResult<AccessGroupsModifyResponse>();

        /// <summary>
        /// Forwards to the string overload below after the same Guid-to-string conversion as Get.
        /// </summary>
        public async Task<MqttResult<AccessGroupDto>> Delete(Guid accessGroupId, RequestParameters parameters = null) => await Delete(accessGroupId.ToString(), parameters);

        public async Task<MqttResult<IList<AccessGroupDto>>> Delete(IEnumerable<Guid> accessGroupsIds, RequestParameters parameters = null) =>
            await Delete(accessGroupsIds.Select(x => x.ToString()), parameters);

        /// <summary>
        /// The first deleted item, or null when Items is null or empty.
        /// </summary>
        public async Task<MqttResult<AccessGroupDto>> Delete(string accessGroupId, RequestParameters parameters = null) =>
            await Command(new AccessGroupsDeleteArguments(accessGroupId), parameters).AsMqttResult(delivery => delivery.GetPayload<AccessGroupsDeleteResponse>().Items?.FirstOrDefault()); 

        public async Task<MqttResult<IList<AccessGroupDto>>> Delete(IEnumerable<string> accessGroupsIds, RequestParameters parameters = null) =>
            await Command(new AccessGroupsDeleteArguments(accessGroupsIds), parameters).AsMqttResult(delivery => delivery.GetPayload<AccessGroupsDeleteResponse>().Items.EmptyIfNull());

        /// <summary>
        /// Territory ids are only accepted as strings; there is no Guid overload.
        /// </summary>
        public async Task<MqttResult<IList<AccessGroupDto>>> GetByTerritoriesIds(IEnumerable<string> territoriesIds, RequestParameters parameters = null) =>
            await Command(new AccessGroupsGetByTerritoriesIdsArguments(territoriesIds), parameters).AsMqttResult(delivery => delivery.GetPayload<AccessGroupsGetByTerritoriesIdsResponse>().Items.EmptyIfNull());

        /// <summary>
        /// Unlike the other commands, the scope calls pass Command a tuple of an explicit command
        /// name and the arguments.
        /// </summary>
        public async Task<MqttResult<Brivimex.EntityScope>> ScopesGet(string accessGroupId, RequestParameters parameters = null) =>
            await Command(("scopes_get", new EntitiesScopesGetArguments(accessGroupId)), parameters).AsMqttResult(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items?.FirstOrDefault());

        public async Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<string> accessGroupsIds, RequestParameters parameters = null) =>
            await Command(("scopes_get", new EntitiesScopesGetArguments(accessGroupsIds)), parameters).AsMqttResult(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items.EmptyIfNull());

        /// <summary>
        /// The caller builds the arguments itself, and the response is returned without unwrapping.
        /// </summary>
        public async Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null) =>
            await Command(("scopes_set", arguments), parameters).AsMqttResult<EntitiesScopesSetResponse>();
    }
}
