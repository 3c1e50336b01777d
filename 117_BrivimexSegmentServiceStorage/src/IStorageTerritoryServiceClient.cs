/*
 * Declares the client contract for a remote territory storage service. It has event subscriptions
 * a caller can attach to, and asynchronous requests for reading, changing, validating and grouping
 * territories. Every request returns a Task wrapping an MqttResult of its response type and takes
 * an optional RequestParameters as its last argument. Most operations come in single-item and
 * batch forms. Identifier-based ones have parallel Guid and string overloads, so callers holding
 * either form use the same member name. The interface itself requires no order of calls.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Segment.Service.Storage.AccessPoint.Events;
using Brivimex.Segment.Service.Storage.Territory.Commands;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using Brivimex.Segment.Service.Storage.Territory.Events;
using Brivimex.Segment.Service.Storage.Territory.Filters;
using Brivimex.Service;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage
{
    /// <summary>
    /// Extends IRemoteEndpoint, so an implementation must satisfy that endpoint contract as well as
    /// the members below.
    /// </summary>
    public interface IStorageTerritoryServiceClient: IRemoteEndpoint
    {

        /// <summary>
        /// Each property exposes an IDeliverySubscription typed to one event class, so a handler
        /// gets that event's payload without casting.
        /// </summary>
        IDeliverySubscription<TerritoriesAddedEvent> TerritoriesAdded { get; }
        IDeliverySubscription<TerritoriesModifiedEvent> TerritoriesModified { get; }
        IDeliverySubscription<TerritoriesDeletedEvent> TerritoriesDeleted { get; }
        IDeliverySubscription<TerritoriesMergedEvent> TerritoriesMerged { get; }
        IDeliverySubscription<TerritoriesConnectedEvent> TerritoriesConnected { get; }
        IDeliverySubscription<TerritoriesAddedToGroupsEvent> TerritoriesAddedToGroups { get; }
        IDeliverySubscription<TerritoriesGroupsDeletedEvent> TerritoryGroupsDeleted { get; }
        IDeliverySubscription<TerritoriesGroupsModifiedEvent> TerritoryGroupsModified { get; }
        IDeliverySubscription<TerritoriesGroupsAddedEvent> TerritoryGroupsAdded { get; }
        IDeliverySubscription<TerritoryAccessPointsDetachedEvent> TerritoryAccessPointsDetached { get; }
        IDeliverySubscription<TerritoriesSetOrphanedEvent> TerritoriesSetOrphaned { get; }
        IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }

        /// <summary>
        /// Pagination falls back to its default value when omitted, so a bare List() call leaves
        /// page selection to how the service treats that default.
        /// </summary>
        Task<MqttResult<TerritoriesListResponse>> List(Pagination pagination = default, RequestParameters? parameters = default);
        /// <summary>
        /// Unlike List, filter and fieldSet have no defaults here, so both must be supplied on
        /// every call.
        /// </summary>
        Task<MqttResult<TerritoriesQueryQlResponse>> QueryQl(TerritoryFilter filter, string fieldSet, RequestParameters? parameters = default);
        /// <summary>
        /// A single id returns one TerritoryDto, while the IEnumerable overloads return
        /// IList&lt;TerritoryDto&gt;. The Guid and string forms otherwise share the same shape.
        /// </summary>
        Task<MqttResult<TerritoryDto>> Get(Guid territoryId, RequestParameters? parameters = default);
        Task<MqttResult<IList<TerritoryDto>>> Get(IEnumerable<Guid> territoryIds, RequestParameters? parameters = default);
        Task<MqttResult<TerritoryDto>> Get(string territoryId, RequestParameters? parameters = default);
        Task<MqttResult<IList<TerritoryDto>>> Get(IEnumerable<string> territoryIds, RequestParameters? parameters = default);
        /// <summary>
        /// Lookup by group returns a list even for one group id. The batch variant uses the
        /// separate name GetByGroupsIds instead of overloading GetByGroupId.
        /// </summary>
        Task<MqttResult<IList<TerritoryDto>>> GetByGroupId(Guid territoryGroupId, RequestParameters? parameters = default);
        Task<MqttResult<IList<TerritoryDto>>> GetByGroupsIds(IEnumerable<Guid> territoryGroupsIds, RequestParameters? parameters = default);
        Task<MqttResult<IList<TerritoryDto>>> GetByGroupId(string territoryGroupId, RequestParameters? parameters = default);
        Task<MqttResult<IList<TerritoryDto>>> GetByGroupsIds(IEnumerable<string> territoryGroupsIds, RequestParameters? parameters = default);
        /// <summary>
        /// Signature lookups take strings only, with no Guid overload, and return a list in both
        /// the single and batch form.
        /// </summary>
        Task<MqttResult<IList<TerritoryDto>>> GetByAccessPointSignature(string signature, RequestParameters? parameters = default);
        Task<MqttResult<IList<TerritoryDto>>> GetByAccessPointsSignatures(IEnumerable<string> signatures, RequestParameters? parameters = default);
        
        /// <summary>
        /// Both Modify forms return the same TerritoriesModifyResponse, so a single edit is
        /// reported in that response shape rather than as a TerritoryDto.
        /// </summary>
        Task<MqttResult<TerritoriesModifyResponse>> Modify(TerritoryModifyDto item, RequestParameters? parameters = default);
        Task<MqttResult<TerritoriesModifyResponse>> Modify(IEnumerable<TerritoryModifyDto> items, RequestParameters? parameters = default);
        /// <summary>
        /// Delete results are typed as TerritoryDto values, one for a single id and a list for many
        /// ids, rather than a status flag.
        /// </summary>
        Task<MqttResult<TerritoryDto>> Delete(Guid territoryId, RequestParameters? parameters = default);
        Task<MqttResult<IList<TerritoryDto>>> Delete(IEnumerable<Guid> territoryIds, RequestParameters? parameters = default);
        Task<MqttResult<TerritoryDto>> Delete(string territoryId, RequestParameters? parameters = default);
        Task<MqttResult<IList<TerritoryDto>>> Delete(IEnumerable<string> territoryIds, RequestParameters? parameters = default);

        /// <summary>
        /// ScopesGet has only string-id forms, and both of them return EntitiesScopesGetResponse.
        /// ScopesSet instead takes one arguments object.
        /// </summary>
        Task<MqttResult<EntitiesScopesGetResponse>> ScopesGet(string territoryId, RequestParameters? parameters = default);
        Task<MqttResult<EntitiesScopesGetResponse>> ScopesGet(IEnumerable<string> territoryIds, RequestParameters? parameters = default);
        Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters? parameters = default);

        /// <summary>
        /// Validation results are typed EntityValidation&lt;TerritoryValidateDto&gt;: one for this
        /// single form, and an IList of them for the batch form named TerritoriesValidate.
        /// </summary>
        Task<MqttResult<EntityValidation<TerritoryValidateDto>>> TerritoryValidate(TerritoryValidateDto item, RequestParameters? parameters = default);
        Task<MqttResult<IList<EntityValidation<TerritoryValidateDto>>>> TerritoriesValidate(IEnumerable<TerritoryValidateDto> items, RequestParameters? parameters = default);
        /// <summary>
        /// Exists only in batch form and returns a list of the same TerritoryAccessPointsDetachDto
        /// type it receives.
        /// </summary>
        Task<MqttResult<IList<TerritoryAccessPointsDetachDto>>> AccessPointsDetach(IEnumerable<TerritoryAccessPointsDetachDto> items, RequestParameters? parameters = default);

        /// <summary>
        /// Merge and Connect each take one arguments object and return an operation-specific
        /// response type, with no batch or id overloads.
        /// </summary>
        Task<MqttResult<TerritoriesMergeResponse>> Merge(TerritoriesMergeArguments arguments, RequestParameters? parameters = default);
        Task<MqttResult<TerritoriesConnectResponse>> Connect(TerritoriesConnectArguments args, RequestParameters? parameters = default);

        Task<MqttResult<TerritoryGroupDto>> TerritoryGroupAdd(TerritoryGroupAddDto item, RequestParameters? parameters = default);
        Task<MqttResult<IList<TerritoryGroupDto>>> TerritoryGroupsAdd(IEnumerable<TerritoryGroupAddDto> items, RequestParameters? parameters = default);
        Task<MqttResult<TerritoryGroupsModifyResponse>> TerritoryGroupModify(TerritoryGroupModifyDto item, RequestParameters? parameters = default);
        Task<MqttResult<TerritoryGroupsModifyResponse>> TerritoryGroupsModify(IEnumerable<TerritoryGroupModifyDto> items, RequestParameters? parameters = default);
        Task<MqttResult<TerritoryGroupDto>> TerritoryGroupDelete(Guid territoryGroupId, RequestParameters? parameters = default);
        Task<MqttResult<IList<TerritoryGroupDto>>> TerritoryGroupsDelete(IEnumerable<Guid> territoryGroupsIds, RequestParameters? parameters = default);
        Task<MqttResult<TerritoryGroupDto>> TerritoryGroupDelete(string territoryGroupId, RequestParameters? parameters = default);
        Task<MqttResult<IList<TerritoryGroupDto>>> TerritoryGroupsDelete(IEnumerable<string> territoryGroupsIds, RequestParameters? parameters = default);
        /// <summary>
        /// Returns TerritoryGroupWithChildrenDto. The territory id comes first and the group id
        /// second, and both ids must be the same type, Guid or string.
        /// </summary>
        Task<MqttResult<TerritoryGroupWithChildrenDto>> TerritoryAddToGroup(Guid territoryId, Guid territoryGroupId, RequestParameters? parameters = default);
        Task<MqttResult<TerritoryGroupWithChildrenDto>> TerritoryAddToGroup(string territoryId, string territoryGroupId, RequestParameters? parameters = default);
        /// <summary>
        /// Takes a list of TerritoriesAddToGroupDto items. The TerritoriesAddToGroup overloads
        /// below instead take many territory ids and a single group id.
        /// </summary>
        Task<MqttResult<IList<TerritoryGroupWithChildrenDto>>> TerritoriesAddToGroups(IEnumerable<TerritoriesAddToGroupDto> items, RequestParameters? parameters = default);
        Task<MqttResult<IList<TerritoryGroupWithChildrenDto>>> TerritoriesAddToGroup(IEnumerable<Guid> territoriesIds, Guid territoryGroupId, RequestParameters? parameters = default);
        Task<MqttResult<IList<TerritoryGroupWithChildrenDto>>> TerritoriesAddToGroup(IEnumerable<string> territoriesIds, string territoryGroupId, RequestParameters? parameters = default);
        /// <summary>
        /// Every exclusion variant returns the same TerritoriesExcludeFromGroupsResponse, whether
        /// one or many territories or groups are passed.
        /// </summary>
        Task<MqttResult<TerritoriesExcludeFromGroupsResponse>> TerritoryExcludeFromGroup(Guid territoryId, Guid territoryGroupId, RequestParameters? parameters = default);
        Task<MqttResult<TerritoriesExcludeFromGroupsResponse>> TerritoryExcludeFromGroup(string territoryId, string territoryGroupId, RequestParameters? parameters = default);
        Task<MqttResult<TerritoriesExcludeFromGroupsResponse>> TerritoriesExcludeFromGroup(IEnumerable<Guid> territoriesIds, Guid territoryGroupId, RequestParameters? parameters = default);
        Task<MqttResult<TerritoriesExcludeFromGroupsResponse>> TerritoriesExcludeFromGroup(IEnumerable<string> territoriesIds, string territoryGroupId, RequestParameters? parameters = default);
        Task<MqttResult<TerritoriesExcludeFromGroupsResponse>> TerritoryExcludeFromGroups(Guid territoryId, IEnumerable<Guid> territoryGroupsIds, RequestParameters? parameters = default);
        Task<MqttResult<TerritoriesExcludeFromGroupsResponse>> TerritoryExcludeFromGroups(string territoryId, IEnumerable<string> territoryGroupsIds, RequestParameters? parameters = default);
        Task<MqttResult<TerritoriesExcludeFromGroupsResponse>> TerritoriesExcludeFromGroups(IEnumerable<TerritoriesExcludeDto> items, RequestParameters? parameters = default);
        /// <summary>
        /// Takes no pagination and returns a plain list, whereas TerritoryGroupsList below accepts
        /// Pagination and returns a list response type.
        /// </summary>
        Task<MqttResult<IList<TerritoryGroupDto>>> TerritoriesGroupsGetAll(RequestParameters? parameters = default);
        Task<MqttResult<TerritoryGroupsListResponse>> TerritoryGroupsList(Pagination pagination = default, RequestParameters? parameters = default);
        /// <summary>
        /// Maps territory ids to TerritoryDigestWithGroupsDto, one for a single id and a list for
        /// many, in Guid and string forms.
        /// </summary>
        Task<MqttResult<TerritoryDigestWithGroupsDto>> TerritoryGroupsGetByTerritoryId(Guid territoryId, RequestParameters? parameters = default);
        Task<MqttResult<IList<TerritoryDigestWithGroupsDto>>> TerritoryGroupsGetByTerritoriesIds(IEnumerable<Guid> territoriesIds, RequestParameters? parameters = default);
        Task<MqttResult<TerritoryDigestWithGroupsDto>> TerritoryGroupsGetByTerritoryId(string territoryId, RequestParameters? parameters = default);
        Task<MqttResult<IList<TerritoryDigestWithGroupsDto>>> TerritoryGroupsGetByTerritoriesIds(IEnumerable<string> territoriesIds, RequestParameters? parameters = default);

        /// <summary>
        /// The only territory request that accepts Sort. The filter is required, while pagination,
        /// sort and parameters may be omitted.
        /// </summary>
        Task<MqttResult<TerritoriesBySubjectsAccessQueryResponse>> TerritoriesBySubjectsAccessQuery
        ( TerritoriesBySubjectsAccessFilter filter
        , Pagination pagination = default
        , Sort sort = default
        , RequestParameters? parameters = default);
    }
}
