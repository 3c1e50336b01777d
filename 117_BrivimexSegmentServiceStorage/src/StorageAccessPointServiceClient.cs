/*
 * Acts as the client-side proxy for a remote access point storage service reached through an
 * MQTT-based endpoint. The constructor binds the base endpoint to the access point API signature
 * for an optional node under the name "storage_access_point_manager", and it opens four typed
 * event subscriptions. Each request method builds an arguments object and sends it through the
 * inherited Command together with optional RequestParameters. It then turns the reply delivery
 * into an MqttResult that holds either the whole response payload or a projection of its Items.
 * The single-value overloads wrap one key in the same plural request and keep only the first
 * returned item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.AccessPoint;
using Brivimex.Segment.Service.Storage.AccessPoint.Commands;

using Brivimex.Segment.Service.Storage.AccessPoint.Dto;
using Brivimex.Segment.Service.Storage.AccessPoint.Events;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    /// <summary>
    /// Implements IStorageAccessPointServiceClient on top of RemoteEndpoint, so transport and
    /// correlation come from the base class and this class only maps calls to commands and replies.
    /// </summary>
    internal class StorageAccessPointServiceClient : RemoteEndpoint, IStorageAccessPointServiceClient
    {
        /// <summary>
        /// The node defaults to null and is handed unchanged to WithNode, so the caller picks which
        /// node's API signature this client addresses.
        /// </summary>
        public StorageAccessPointServiceClient
        (
            IServiceContext context,
            string node = default,
            ILogger<IStorageAccessPointServiceClient> logger = default
        ) : base(
            context,
            AccessPointAPI.Signature.WithNode(node),
            "storage_access_point_manager",
            logger
        )
        {
            // The subscriptions are created once here and kept in get-only properties, so
            // consumers of one client instance all share the same four subscription objects.
            AccessPointsRegistered = Events.CreateTypedSubscription<AccessPointsRegisteredEvent>();
            AccessPointsModified = Events.CreateTypedSubscription<AccessPointsModifiedEvent>();
            AccessPointsUnregistered = Events.CreateTypedSubscription<AccessPointsUnregisteredEvent>();
            ScopesModified = Events.CreateTypedSubscription<EntityScopesModifiedEvent>();
        }
        
        /// <summary>
        /// The API metadata is read from the AccessPointAPI type itself rather than from the
        /// node-specific signature that was passed to the base constructor.
        /// </summary>
        public override IApiEndpointMetadata API => ApiMetadata.FromType<AccessPointAPI>();

        public IDeliverySubscription<AccessPointsRegisteredEvent> AccessPointsRegistered { get; }
        public IDeliverySubscription<AccessPointsModifiedEvent> AccessPointsModified { get; }
        public IDeliverySubscription<AccessPointsUnregisteredEvent> AccessPointsUnregistered { get; }
        public IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }

        // List

        public async Task<MqttResult<AccessPointsListResponse>> List
        (
            Pagination pagination = default,
            RequestParameters parameters = default
        ) => await Command(new AccessPointsListArguments(pagination), parameters)
            .AsMqttResult<AccessPointsListResponse>();

        // Get

        public async Task<MqttResult<AccessPointDto>> Get(string accessPointId, RequestParameters parameters = null) =>
            await Command(new AccessPointsGetArguments(accessPointId), parameters)
                .AsMqttResult(
                    delivery => delivery.GetPayload<AccessPointsGetResponse>().Items?.FirstOrDefault());

        /// <summary>
        /// Sends every id in one request and returns the reply's Items through EmptyIfNull, unlike
        /// the single-id overload, which yields null when Items is null or empty.
        /// </summary>
        public async Task<MqttResult<IList<AccessPointDto>>> Get(IEnumerable<string> accessPointIds,
            RequestParameters parameters = null) => await Command(new AccessPointsGetArguments(accessPointIds),
                parameters)
            .AsMqttResult(delivery => delivery.GetPayload<AccessPointsGetResponse>().Items.EmptyIfNull());


        /// <summary>
        /// Converts the Guid to its string form and delegates to the string overload, so both
        /// overloads send exactly the same command.
        /// </summary>
        public async Task<MqttResult<AccessPointWithTerritoriesDto>> GetByTerritoryId(Guid territoryId,
            RequestParameters parameters = null) => await GetByTerritoryId(territoryId.ToString(), parameters);

        /// <summary>
        /// Each Guid is converted to a string, and the lazy sequence is passed on to the string
        /// overload, which builds the request from it.
        /// </summary>
        public async Task<MqttResult<IList<AccessPointWithTerritoriesDto>>> GetByTerritoriesIds(
            IEnumerable<Guid> territoriesIds, RequestParameters parameters = null) =>
            await GetByTerritoriesIds(territoriesIds.Select(x => x.ToString()), parameters);

        /// <summary>
        /// Uses the plural by-territories request with a single id and keeps the first item, so a
        /// reply with several matches still yields only one access point.
        /// </summary>
        public async Task<MqttResult<AccessPointWithTerritoriesDto>> GetByTerritoryId(string territoryId,
            RequestParameters parameters = null) =>
            await Command(new AccessPointsGetByTerritoriesIdsArguments(territoryId), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<AccessPointsGetByTerritoriesIdsResponse>().Items
                ?.FirstOrDefault());

        public async Task<MqttResult<IList<AccessPointWithTerritoriesDto>>> GetByTerritoriesIds(
            IEnumerable<string> territoriesIds,
            RequestParameters parameters = null) =>
            await Command(new AccessPointsGetByTerritoriesIdsArguments(territoriesIds), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<AccessPointsGetByTerritoriesIdsResponse>().Items
                .EmptyIfNull());
        /// <summary>
        /// The single-item and multi-item Modify overloads both return the full
        /// AccessPointsModifyResponse instead of projecting it down to items.
        /// </summary>
        public async Task<MqttResult<AccessPointsModifyResponse>> Modify
        (
            AccessPointModifyDto item,
            RequestParameters parameters = null
        ) => await Command(new AccessPointsModifyArguments(item), parameters).AsMqttResult<AccessPointsModifyResponse>();

        public async Task<MqttResult<AccessPointsModifyResponse>> Modify
        (
            IEnumerable<AccessPointModifyDto> items,
            RequestParameters parameters = null
        ) => await Command(new AccessPointsModifyArguments(items), parameters).AsMqttResult<AccessPointsModifyResponse>();
        
        /// <summary>
        /// Scope calls pass an explicit command name together with the arguments as a tuple, rather
        /// than sending the bare arguments object as most other methods here do.
        /// </summary>
        public async Task<MqttResult<EntityScope>> ScopesGet(string accessPointId,
            RequestParameters parameters = null) =>
            await Command<EntitiesScopesGetArguments>(("scopes_get",
                    new EntitiesScopesGetArguments(accessPointId)), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items?.FirstOrDefault());

        /// <summary>
        /// Same "scopes_get" command as the single-id overload, but the whole Items list is
        /// returned, passed through EmptyIfNull.
        /// </summary>
        public async Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<string> accessPointsIds,
            RequestParameters parameters = null) =>
            await Command<EntitiesScopesGetArguments>(("scopes_get",
                    new EntitiesScopesGetArguments(accessPointsIds)), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items.EmptyIfNull());
        
        /// <summary>
        /// The caller builds the full scope-set arguments, and the reply payload is returned
        /// unchanged as EntitiesScopesSetResponse.
        /// </summary>
        public async Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments,
            RequestParameters parameters = null) =>
            await Command<EntitiesScopesSetArguments>(("scopes_set", arguments), parameters)
                .AsMqttResult<EntitiesScopesSetResponse>();

        #region Queries

        /// <summary>
        /// The query methods take caller-built arguments and return the whole response payload,
        /// leaving any paging or item handling to the caller.
        /// </summary>
        public async Task<MqttResult<AccessPointsQueryResponse>> Query(
            AccessPointsQueryArguments arguments,
            RequestParameters parameters = null) => await Command(arguments, parameters)
            .AsMqttResult(delivery => delivery.GetPayload<AccessPointsQueryResponse>());

        public async Task<MqttResult<AccessPointsQueryQlResponse>> QueryQl(
            AccessPointsQueryQlArguments arguments,
            RequestParameters parameters = null) => await Command(arguments, parameters)
            .AsMqttResult(delivery => delivery.GetPayload<AccessPointsQueryQlResponse>());
        
        public async Task<MqttResult<AccessPointModelsListResponse>> AccessPointModelsList(
            AccessPointModelsListArguments arguments,
            RequestParameters parameters = null) => await Command(arguments, parameters)
            .AsMqttResult(delivery => delivery.GetPayload<AccessPointModelsListResponse>());

        #endregion

        #region Register/Unregister

        public async Task<MqttResult<AccessPointsRegisterResponse>> AccessPointsRegister(
            AccessPointsRegisterArguments arguments,
            RequestParameters parameters = null) => await Command(arguments, parameters)
            .AsMqttResult(delivery => delivery.GetPayload<AccessPointsRegisterResponse>());

        /// <summary>
        /// Wraps one registration DTO in the plural register request and returns the first
        /// registered item, typed with its full namespace-qualified DTO name.
        /// </summary>
        public async Task<MqttResult<Brivimex.AccessPoint.Dto.AccessPointDto>> AccessPointsRegister(AccessPointRegisterDto argument,
            RequestParameters parameters = null) => await Command(
                new AccessPointsRegisterArguments(argument), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<AccessPointsRegisterResponse>().Items?.FirstOrDefault());

        public async Task<MqttResult<AccessPointsUnregisterResponse>> AccessPointsUnregister(
            AccessPointsUnregisterArguments arguments,
            RequestParameters parameters = null) => await Command(arguments, parameters)
            .AsMqttResult(delivery => delivery.GetPayload<AccessPointsUnregisterResponse>());

        /// <summary>
        /// Unregistering a single id returns the first item of the reply, which is null when the
        /// reply holds no items.
        /// </summary>
        public async Task<MqttResult<AccessPointDto>> AccessPointsUnregister(string id,
            RequestParameters parameters = null) => await Command(new AccessPointsUnregisterArguments(id),
                parameters)
            .AsMqttResult(delivery => delivery.GetPayload<AccessPointsUnregisterResponse>().Items?.FirstOrDefault());

        /// <summary>
        /// Taking a HashSet means duplicate node names are collapsed before the request is sent.
        /// </summary>
        public async Task<MqttResult<IList<AccessPointDto>>> AccessPointsDeleteByNodeNames(
            HashSet<string> nodeNames,
            RequestParameters parameters = null) => await Command(new AccessPointsDeleteByNodeNamesArguments
            {
                NodeNames = nodeNames
            }, parameters).AsMqttResult(delivery => delivery
            .GetPayload<AccessPointsDeleteByNodeNamesResponse>().Items.EmptyIfNull());

        /// <summary>
        /// Wraps the name in a one-element set, for example "edge-1" becomes { "edge-1" }. If
        /// several access points on that node are deleted, only the first one in the reply is
        /// returned.
        /// </summary>
        public async Task<MqttResult<AccessPointDto>> AccessPointsDeleteByNodeName(string nodeName,
            RequestParameters parameters = null) => await Command(new AccessPointsDeleteByNodeNamesArguments
        {
            NodeNames = new HashSet<string> { nodeName }
        }, parameters).AsMqttResult(delivery => delivery
            .GetPayload<AccessPointsDeleteByNodeNamesResponse>().Items?.FirstOrDefault());

        #endregion
    }
}
