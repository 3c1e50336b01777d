/*
 * Declares the client contract for a remote access-point storage endpoint, with four event
 * subscriptions and async requests that each return a Task of MqttResult. Besides list, read,
 * modify and scope calls it offers territory lookups, the Query and QueryQl calls, a model
 * listing, and register, unregister and delete-by-node-name operations. Reads by access-point id
 * take strings only, while territory lookups accept Guid or string ids, and every method ends with
 * an optional RequestParameters defaulting to null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.AccessPoint.Commands;
using Brivimex.Segment.Service.Storage.AccessPoint.Dto;
using Brivimex.Segment.Service.Storage.AccessPoint.Events;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    public interface IStorageAccessPointServiceClient : IRemoteEndpoint
    {
        IDeliverySubscription<AccessPointsRegisteredEvent> AccessPointsRegistered { get; }
        IDeliverySubscription<AccessPointsModifiedEvent> AccessPointsModified { get; }
        IDeliverySubscription<AccessPointsUnregisteredEvent> AccessPointsUnregistered { get; }
        IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }

        Task<MqttResult<AccessPointsListResponse>> List(Pagination pagination = null, RequestParameters parameters = null);

        Task<MqttResult<AccessPointDto>> Get(string accessPointId, RequestParameters parameters = null);

        Task<MqttResult<IList<AccessPointDto>>> Get(IEnumerable<string> accessPointsIds, RequestParameters parameters = null);

        /// <summary>
        /// Territory lookups return AccessPointWithTerritoriesDto rather than the plain
        /// AccessPointDto, and each comes in Guid and string forms.
        /// </summary>
        Task<MqttResult<AccessPointWithTerritoriesDto>> GetByTerritoryId(Guid territoryId, RequestParameters parameters = null);

        Task<MqttResult<IList<AccessPointWithTerritoriesDto>>> GetByTerritoriesIds(IEnumerable<Guid> territoriesIds, RequestParameters parameters = null);

        Task<MqttResult<AccessPointWithTerritoriesDto>> GetByTerritoryId(string territoryId, RequestParameters parameters = null);

        Task<MqttResult<IList<AccessPointWithTerritoriesDto>>> GetByTerritoriesIds(IEnumerable<string> territoriesIds, RequestParameters parameters = null);

        /// <summary>
        /// There is no Add or Delete by id here; access points enter through AccessPointsRegister
        /// and leave through AccessPointsUnregister or the delete-by-node-name calls.
        /// </summary>
        Task<MqttResult<AccessPointsModifyResponse>> Modify(AccessPointModifyDto item, RequestParameters parameters = null);

        Task<MqttResult<AccessPointsModifyResponse>> Modify(IEnumerable<AccessPointModifyDto> items, RequestParameters parameters = null);

        Task<MqttResult<EntityScope>> ScopesGet(string accessPointId, RequestParameters parameters = null);

        Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<string> accessPointsIds, RequestParameters parameters = null);

        Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null);

        Task<MqttResult<AccessPointsQueryResponse>> Query(AccessPointsQueryArguments arguments, RequestParameters parameters = null);

        Task<MqttResult<AccessPointsQueryQlResponse>> QueryQl(AccessPointsQueryQlArguments arguments, RequestParameters parameters = null);

        /// <summary>
        /// Unlike List, this takes a required arguments object rather than an optional Pagination.
        /// </summary>
        Task<MqttResult<AccessPointModelsListResponse>> AccessPointModelsList(AccessPointModelsListArguments arguments, RequestParameters parameters = null);

        /// <summary>
        /// The batch register call returns a response object, while the single one below returns an
        /// AccessPointDto from the Brivimex.AccessPoint.Dto namespace, not the storage dto.
        /// </summary>
        Task<MqttResult<AccessPointsRegisterResponse>> AccessPointsRegister(AccessPointsRegisterArguments arguments, RequestParameters parameters = null);

        /// <summary>
        /// The global:: qualifier anchors name lookup at the root namespace, so this AccessPointDto
        /// cannot bind to the storage AccessPointDto imported by the using directive or to the
        /// nested Storage.AccessPoint namespace.
        /// </summary>
        Task<MqttResult<global::Brivimex.AccessPoint.Dto.AccessPointDto>> AccessPointsRegister(AccessPointRegisterDto arguments, RequestParameters parameters = null);

        Task<MqttResult<AccessPointsUnregisterResponse>> AccessPointsUnregister(AccessPointsUnregisterArguments arguments, RequestParameters parameters = null);

        /// <summary>
        /// Unregistering by a single string id returns an AccessPointDto, whereas the batch form
        /// returns AccessPointsUnregisterResponse.
        /// </summary>
        Task<MqttResult<AccessPointDto>> AccessPointsUnregister(string id, RequestParameters parameters = null);

        /// <summary>
        /// The batch form takes a HashSet rather than IEnumerable, so duplicate node names are
        /// already collapsed in the caller's set before the request is made.
        /// </summary>
        Task<MqttResult<IList<AccessPointDto>>> AccessPointsDeleteByNodeNames(HashSet<string> nodeNames, RequestParameters parameters = null);

        Task<MqttResult<AccessPointDto>> AccessPointsDeleteByNodeName(string nodeName, RequestParameters parameters = null);
    }
}
