/*
 * Declares the client contract for a remote access-group storage endpoint: four event
 * subscriptions plus async requests for listing, reading, adding, modifying, deleting and scoping
 * access groups. Every request returns a Task of MqttResult wrapping the reply type, and every
 * method ends with an optional RequestParameters that defaults to null. Most operations come in
 * single and batch forms, and reads and deletes also come in Guid-keyed and string-keyed forms.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.AccessGroup.Commands;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using Brivimex.Segment.Service.Storage.AccessGroup.Events;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    public interface IStorageAccessGroupServiceClient : IRemoteEndpoint
    {
        IDeliverySubscription<AccessGroupsAddedEvent> AccessGroupsAdded { get; }
        IDeliverySubscription<AccessGroupsModifiedEvent> AccessGroupsModified { get; }
        IDeliverySubscription<AccessGroupsDeletedEvent> AccessGroupsDeleted { get; }
        IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }

        /// <summary>
        /// Both arguments default to null, so List() is a legal call; how a null Pagination is
        /// handled is left to the implementation.
        /// </summary>
        Task<MqttResult<AccessGroupsListResponse>> List(Pagination pagination = null, RequestParameters parameters = null);

        Task<MqttResult<AccessGroupDto>> Get(Guid accessGroupId, RequestParameters parameters = null);

        Task<MqttResult<IList<AccessGroupDto>>> Get(IEnumerable<Guid> accessGroupsIds, RequestParameters parameters = null);

        Task<MqttResult<AccessGroupDto>> Get(string accessGroupId, RequestParameters parameters = null);

        Task<MqttResult<IList<AccessGroupDto>>> Get(IEnumerable<string> accessGroupsIds, RequestParameters parameters = null);

        Task<MqttResult<AccessGroupDto>> Add(AccessGroupAddDto item, RequestParameters parameters = null);

        Task<MqttResult<IList<AccessGroupDto>>> Add(IEnumerable<AccessGroupAddDto> items, RequestParameters parameters = null);

        /// <summary>
        /// Unlike Add, Get and Delete, both Modify overloads return the same
        /// AccessGroupsModifyResponse, so a single edit is reported in the batch reply shape.
        /// </summary>
        Task<MqttResult<AccessGroupsModifyResponse>> Modify(AccessGroupModifyDto item, RequestParameters parameters = null);

        Task<MqttResult<AccessGroupsModifyResponse>> Modify(IEnumerable<AccessGroupModifyDto> items, RequestParameters parameters = null);

        Task<MqttResult<AccessGroupDto>> Delete(Guid accessGroupId, RequestParameters parameters = null);

        Task<MqttResult<IList<AccessGroupDto>>> Delete(IEnumerable<Guid> accessGroupsIds, RequestParameters parameters = null);

        Task<MqttResult<AccessGroupDto>> Delete(string accessGroupId, RequestParameters parameters = null);

        Task<MqttResult<IList<AccessGroupDto>>> Delete(IEnumerable<string> accessGroupsIds, RequestParameters parameters = null);

        /// <summary>
        /// Territory ids here are strings only, with no Guid overload as Get and Delete have.
        /// </summary>
        Task<MqttResult<IList<AccessGroupDto>>> GetByTerritoriesIds(IEnumerable<string> territoriesIds, RequestParameters parameters = null);

        Task<MqttResult<EntityScope>> ScopesGet(string accessGroupId, RequestParameters parameters = null);

        Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<string> accessGroupsIds, RequestParameters parameters = null);

        /// <summary>
        /// ScopesSet takes one arguments object for any number of entities, while ScopesGet is
        /// keyed by string id only.
        /// </summary>
        Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null);
    }
}
