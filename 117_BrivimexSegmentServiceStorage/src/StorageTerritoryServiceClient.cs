/*
 * Wraps the territory manager service in a typed client. Each method packs its inputs into a
 * command arguments object, sends it through the inherited Command call with optional
 * RequestParameters, and turns the delivery into an MqttResult. Guid overloads convert their
 * identifiers to strings and hand off to the string overloads, so the string forms hold the only
 * request-building logic. Single-item methods reuse the batch commands with one element and take
 * the first item of the reply, while batch methods return the whole item list. The service's
 * change events are exposed as typed delivery subscriptions, each created once in the constructor.
 */
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Segment.Service.Storage.AccessPoint.Events;
using Brivimex.Segment.Service.Storage.Territory;
using Brivimex.Segment.Service.Storage.Territory.Commands;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using Brivimex.Segment.Service.Storage.Territory.Events;
using Brivimex.Segment.Service.Storage.Territory.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage
{
    /// <summary>
    /// Command dispatch and result conversion come from RemoteEndpoint. This type only maps
    /// interface calls onto command payloads and picks the part of each reply payload that callers
    /// receive.
    /// </summary>
    internal class StorageTerritoryServiceClient : RemoteEndpoint, IStorageTerritoryServiceClient
    {
        /// <summary>
        /// The node argument is folded into the service signature through WithNode, so each
        /// instance is bound to one node chosen at construction. A null node is passed on as null,
        /// and WithNode decides what that means. The fixed name territory_manager and the optional
        /// logger go to the base endpoint unchanged.
        /// </summary>
        public StorageTerritoryServiceClient(IServiceContext context, string node = null, Microsoft.Extensions.Logging.ILogger<IStorageTerritoryServiceClient> logger = null)
            : base(context, TerritoryManagerAPI.Signature.WithNode(node), "territory_manager", logger)
        {
            // Every subscription is created here, once per client instance. The getter-only
            // properties below therefore return the same subscription object on every read, each
            // typed to exactly one event class.
            TerritoriesAdded = Events.CreateTypedSubscription<TerritoriesAddedEvent>();
            TerritoriesModified = Events.CreateTypedSubscription<TerritoriesModifiedEvent>();
            TerritoriesDeleted = Events.CreateTypedSubscription<TerritoriesDeletedEvent>();
            TerritoriesMerged = Events.CreateTypedSubscription<TerritoriesMergedEvent>();
            TerritoriesConnected = Events.CreateTypedSubscription<TerritoriesConnectedEvent>();
            TerritoriesAddedToGroups = Events.CreateTypedSubscription<TerritoriesAddedToGroupsEvent>();
            // The group subscriptions use the TerritoriesGroups event types while their properties
            // are named TerritoryGroups. This assignment is the only place that pairs each
            // property with its event type, so check it when renaming either side.
            TerritoryGroupsDeleted = Events.CreateTypedSubscription<TerritoriesGroupsDeletedEvent>();
            TerritoryGroupsModified = Events.CreateTypedSubscription<TerritoriesGroupsModifiedEvent>();
            TerritoryGroupsAdded = Events.CreateTypedSubscription<TerritoriesGroupsAddedEvent>();
            TerritoryAccessPointsDetached = Events.CreateTypedSubscription<TerritoryAccessPointsDetachedEvent>();
            TerritoriesSetOrphaned = Events.CreateTypedSubscription<TerritoriesSetOrphanedEvent>();
            // ScopesModified carries the generic EntityScopesModifiedEvent rather than a
            // territory-specific type. The scopes_get and scopes_set commands further down use the
            // generic Entities argument and response types in the same way.
            ScopesModified = Events.CreateTypedSubscription<EntityScopesModifiedEvent>();
        }

        /// <summary>
        /// Built on every read from TerritoryManagerAPI, the same type whose Signature the
        /// constructor uses. The reported metadata and the addressed endpoint therefore come from
        /// one contract type.
        /// </summary>
        public override IApiEndpointMetadata API => ApiMetadata.FromType<TerritoryManagerAPI>();
        /// <summary>
        /// Public views of the subscriptions assigned in the constructor. None has a setter, so
        /// they cannot be replaced after construction.
        /// </summary>
        public IDeliverySubscription<TerritoriesAddedEvent> TerritoriesAdded { get; }
        public IDeliverySubscription<TerritoriesModifiedEvent> TerritoriesModified { get; }
        public IDeliverySubscription<TerritoriesDeletedEvent> TerritoriesDeleted { get; }
        public IDeliverySubscription<TerritoriesMergedEvent> TerritoriesMerged { get; }
        public IDeliverySubscription<TerritoriesConnectedEvent> TerritoriesConnected { get; }
        public IDeliverySubscription<TerritoriesAddedToGroupsEvent> TerritoriesAddedToGroups { get; }
        public IDeliverySubscription<TerritoriesGroupsDeletedEvent> TerritoryGroupsDeleted { get; }
        public IDeliverySubscription<TerritoriesGroupsModifiedEvent> TerritoryGroupsModified { get; }
        public IDeliverySubscription<TerritoriesGroupsAddedEvent> TerritoryGroupsAdded { get; }
        public IDeliverySubscription<TerritoryAccessPointsDetachedEvent> TerritoryAccessPointsDetached { get; }
        public IDeliverySubscription<TerritoriesSetOrphanedEvent> TerritoriesSetOrphaned { get; }
        public IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }


        /// <summary>
        /// Pagination is optional and is handed to TerritoriesListArguments as given, including
        /// null. The whole TerritoriesListResponse is returned without projecting its items.
        /// </summary>
        public async Task<MqttResult<TerritoriesListResponse>> List(Pagination pagination = null, RequestParameters parameters = null)
        {
            return await Command(new TerritoriesListArguments(pagination), parameters).AsMqttResult<TerritoriesListResponse>();
        }
        public async Task<MqttResult<TerritoriesQueryQlResponse>> QueryQl(TerritoryFilter filter, string fieldSet, RequestParameters parameters = null)
        {
            // Only filter and fieldSet come from the caller. The first two constructor slots are
            // passed as null, and fieldSet is forwarded as a raw string without checks here.
            var arguments = new TerritoriesQueryQlArguments(null, null, filter, fieldSet);
            return await Command(arguments, parameters).AsMqttResult<TerritoriesQueryQlResponse>();
        }
        /// <summary>
        /// All Guid overloads in this class follow one pattern: convert with Guid.ToString, which
        /// yields the hyphenated lowercase form, then await the string overload. Any change to the
        /// request shape belongs in the string version only.
        /// </summary>
        public async Task<MqttResult<TerritoryDto>> Get(Guid territoryId, RequestParameters parameters = null)
        {
            return await Get(territoryId.ToString(), parameters);
        }
        public async Task<MqttResult<IList<TerritoryDto>>> Get(IEnumerable<Guid> territoryIds, RequestParameters parameters = null)
        {
            // Select is lazy, so the ToString conversion runs only when the arguments object
            // enumerates the sequence. A null territoryIds makes Select throw
            // ArgumentNullException before any command is sent.
            return await Get(territoryIds.Select(x => x.ToString()), parameters);
        }
        public async Task<MqttResult<TerritoryDto>> Get(string territoryId, RequestParameters parameters = null)
        {
            // Reuses the batch get command with one identifier. Items?.FirstOrDefault yields null
            // both when the reply has no Items and when the list is empty, so a missing territory
            // arrives as a null value inside the MqttResult, not as an exception thrown here.
            return await Command(new TerritoriesGetArguments(territoryId), parameters).AsMqttResult<TerritoryDto>(delivery => delivery.GetPayload<TerritoriesGetResponse>().Items?.FirstOrDefault());
        }
        public async Task<MqttResult<IList<TerritoryDto>>> Get(IEnumerable<string> territoryIds, RequestParameters parameters = null)
        {
            // List forms pass Items through EmptyIfNull, whereas single forms use the
            // null-conditional with FirstOrDefault. The same split between the two reply shapes
            // repeats for every get, delete, add and validate pair below.
            return await Command(new TerritoriesGetArguments(territoryIds), parameters).AsMqttResult<IList<TerritoryDto>>(delivery => delivery.GetPayload<TerritoriesGetResponse>().Items.EmptyIfNull());
        }
        public async Task<MqttResult<IList<TerritoryDto>>> GetByGroupId(Guid territoryGroupId, RequestParameters parameters = null)
        {
            return await GetByGroupId(territoryGroupId.ToString(), parameters);
        }
        public async Task<MqttResult<IList<TerritoryDto>>> GetByGroupsIds(IEnumerable<Guid> territoryGroupsIds, RequestParameters parameters = null)
        {
            return await GetByGroupsIds(territoryGroupsIds.Select(x => x.ToString()), parameters);
        }
        public async Task<MqttResult<IList<TerritoryDto>>> GetByGroupId(string territoryGroupId, RequestParameters parameters = null)
        {
            // A single group id still goes through the plural TerritoriesGetByGroupsIdsArguments
            // command and returns a list, since the reply is taken as the full Items collection.
            // Unlike Get, there is no first-item projection.
            return await Command(new TerritoriesGetByGroupsIdsArguments(territoryGroupId), parameters).AsMqttResult<IList<TerritoryDto>>(delivery => delivery.GetPayload<TerritoriesGetByGroupsIdsResponse>().Items.EmptyIfNull());
        }
        public async Task<MqttResult<IList<TerritoryDto>>> GetByGroupsIds(IEnumerable<string> territoryGroupsIds, RequestParameters parameters = null)
        {
            return await Command(new TerritoriesGetByGroupsIdsArguments(territoryGroupsIds), parameters).AsMqttResult<IList<TerritoryDto>>(delivery => delivery.GetPayload<TerritoriesGetByGroupsIdsResponse>().Items.EmptyIfNull());
        }
        public async Task<MqttResult<IList<TerritoryDto>>> GetByAccessPointSignature(string signature, RequestParameters parameters = null)
        {
            // Access point signatures are plain strings with no Guid overload. Even the
            // single-signature form returns the whole Items list of the reply.
            return await Command(new TerritoriesGetByAccessPointsSignaturesArguments(signature), parameters).AsMqttResult<IList<TerritoryDto>>(delivery => delivery.GetPayload<TerritoriesGetByAccessPointsSignaturesResponse>().Items.EmptyIfNull());
        }
        public async Task<MqttResult<IList<TerritoryDto>>> GetByAccessPointsSignatures(IEnumerable<string> signatures, RequestParameters parameters = null)
        {
            return await Command(new TerritoriesGetByAccessPointsSignaturesArguments(signatures), parameters).AsMqttResult<IList<TerritoryDto>>(delivery => delivery.GetPayload<TerritoriesGetByAccessPointsSignaturesResponse>().Items.EmptyIfNull());
        }
        public async Task<MqttResult<TerritoriesModifyResponse>> Modify(TerritoryModifyDto item, RequestParameters parameters = null)
        {
            // Both Modify forms return the complete TerritoriesModifyResponse rather than
            // extracting items, so callers read results from that response type.
            return await Command(new TerritoriesModifyArguments(item), parameters).AsMqttResult<TerritoriesModifyResponse>();
        }
        public async Task<MqttResult<TerritoriesModifyResponse>> Modify(IEnumerable<TerritoryModifyDto> items, RequestParameters parameters = null)
        {
            return await Command(new TerritoriesModifyArguments(items), parameters).AsMqttResult<TerritoriesModifyResponse>();
        }

        public async Task<MqttResult<TerritoryDto>> Delete(Guid territoryId, RequestParameters parameters = null)
        {
            return await Delete(territoryId.ToString(), parameters);
        }
        public async Task<MqttResult<IList<TerritoryDto>>> Delete(IEnumerable<Guid> territoryIds, RequestParameters parameters = null)
        {
            return await Delete(territoryIds.Select(x => x.ToString()), parameters);
        }
        public async Task<MqttResult<TerritoryDto>> Delete(string territoryId, RequestParameters parameters = null)
        {
            // Delete mirrors Get: one id rides the batch delete command, and the first
            // TerritoryDto listed in TerritoriesDeleteResponse is returned. When the reply lists
            // none, the result value is null.
            return await Command(new TerritoriesDeleteArguments(territoryId), parameters).AsMqttResult<TerritoryDto>(delivery => delivery.GetPayload<TerritoriesDeleteResponse>().Items?.FirstOrDefault());
        }
        public async Task<MqttResult<IList<TerritoryDto>>> Delete(IEnumerable<string> territoryIds, RequestParameters parameters = null)
        {
            return await Command(new TerritoriesDeleteArguments(territoryIds), parameters).AsMqttResult<IList<TerritoryDto>>(delivery => delivery.GetPayload<TerritoriesDeleteResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<EntitiesScopesGetResponse>> ScopesGet(string territoryId, RequestParameters parameters = null)
        {
            // The scopes calls pass a tuple of an explicit command name and the arguments, whereas
            // the other calls here pass only an arguments object. The name scopes_get is therefore
            // fixed in this class, and the argument type is the generic Entities one.
            return await Command(("scopes_get", new EntitiesScopesGetArguments(territoryId)), parameters).AsMqttResult<EntitiesScopesGetResponse>();
        }
        public async Task<MqttResult<EntitiesScopesGetResponse>> ScopesGet(IEnumerable<string> territoryIds, RequestParameters parameters = null)
        {
            return await Command(("scopes_get", new EntitiesScopesGetArguments(territoryIds)), parameters).AsMqttResult<EntitiesScopesGetResponse>();
        }
        public async Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null)
        {
            // The caller builds EntitiesScopesSetArguments in full. It is sent unchanged under the
            // name scopes_set, and the whole response comes back.
            return await Command(("scopes_set", arguments), parameters).AsMqttResult<EntitiesScopesSetResponse>();
        }

        public async Task<MqttResult<IList<TerritoryAccessPointsDetachDto>>> AccessPointsDetach(IEnumerable<TerritoryAccessPointsDetachDto> items, RequestParameters parameters = null)
        {
            // The reply items share the DTO type of the request items, so the result is a list of
            // detach entries as the service reports them back.
            return await Command(new TerritoryAccessPointsDetachArguments(items), parameters).AsMqttResult<IList<TerritoryAccessPointsDetachDto>>(delivery => delivery.GetPayload<TerritoryAccessPointsDetachResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<TerritoriesMergeResponse>> Merge(TerritoriesMergeArguments arguments, RequestParameters parameters = null)
        {
            // Merge and Connect forward the caller's prepared arguments object without wrapping it
            // and return the response unprojected.
            return await Command(arguments, parameters).AsMqttResult<TerritoriesMergeResponse>();
        }

        public async Task<MqttResult<TerritoriesConnectResponse>> Connect(TerritoriesConnectArguments arguments, RequestParameters parameters = null)
        {
            return await Command(arguments, parameters).AsMqttResult<TerritoriesConnectResponse>();
        }

        public async Task<MqttResult<TerritoryGroupDto>> TerritoryGroupAdd(TerritoryGroupAddDto item, RequestParameters parameters = null)
        {
            // Adding a single group wraps one DTO in the batch TerritoryGroupsAddArguments. It
            // returns the first created group, or null when the reply carries no items.
            return await Command(new TerritoryGroupsAddArguments(item), parameters).AsMqttResult<TerritoryGroupDto>(delivery => delivery.GetPayload<TerritoryGroupsAddResponse>().Items?.FirstOrDefault());
        }
        public async Task<MqttResult<IList<TerritoryGroupDto>>> TerritoryGroupsAdd(IEnumerable<TerritoryGroupAddDto> items, RequestParameters parameters = null)
        {
            return await Command(new TerritoryGroupsAddArguments(items), parameters).AsMqttResult<IList<TerritoryGroupDto>>(delivery => delivery.GetPayload<TerritoryGroupsAddResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<TerritoryGroupsModifyResponse>> TerritoryGroupModify(TerritoryGroupModifyDto item, RequestParameters parameters = null)
        {
            // Like territory modify, group modify returns the whole response for both the single
            // and the batch forms.
            return await Command(new TerritoryGroupsModifyArguments(item), parameters).AsMqttResult<TerritoryGroupsModifyResponse>();
        }
        public async Task<MqttResult<TerritoryGroupsModifyResponse>> TerritoryGroupsModify(IEnumerable<TerritoryGroupModifyDto> items, RequestParameters parameters = null)
        {
            return await Command(new TerritoryGroupsModifyArguments(items), parameters).AsMqttResult<TerritoryGroupsModifyResponse>();
        }

        /// <summary>
        /// Names switch between Group and Groups for the single and batch forms here, unlike the
        /// Get and Delete pairs that share one overloaded name. Pick the method by return shape:
        /// one DTO or a list.
        /// </summary>
        public async Task<MqttResult<TerritoryGroupDto>> TerritoryGroupDelete(Guid territoryGroupId, RequestParameters parameters = null)
        {
            return await TerritoryGroupDelete(territoryGroupId.ToString(), parameters);
        }
        public async Task<MqttResult<IList<TerritoryGroupDto>>> TerritoryGroupsDelete(IEnumerable<Guid> territoryGroupsIds, RequestParameters parameters = null)
        {
            return await TerritoryGroupsDelete(territoryGroupsIds.Select(x => x.ToString()), parameters);
        }

        public async Task<MqttResult<TerritoryGroupDto>> TerritoryGroupDelete(string territoryGroupId, RequestParameters parameters = null)
        {
            return await Command(new TerritoryGroupsDeleteArguments(territoryGroupId), parameters).AsMqttResult<TerritoryGroupDto>(delivery => delivery.GetPayload<TerritoryGroupsDeleteResponse>().Items?.FirstOrDefault());
        }

        public async Task<MqttResult<IList<TerritoryGroupDto>>> TerritoryGroupsDelete(IEnumerable<string> territoryGroupsIds, RequestParameters parameters = null)
        {
            return await Command(new TerritoryGroupsDeleteArguments(territoryGroupsIds), parameters).AsMqttResult<IList<TerritoryGroupDto>>(delivery => delivery.GetPayload<TerritoryGroupsDeleteResponse>().Items.EmptyIfNull());
        }

        /// <summary>
        /// Takes fully built add-to-group items, so one call can place different territory sets
        /// into different groups. The convenience methods below each build a single such item.
        /// </summary>
        public async Task<MqttResult<IList<TerritoryGroupWithChildrenDto>>> TerritoriesAddToGroups(IEnumerable<TerritoriesAddToGroupDto> items, RequestParameters parameters = null)
        {
            return await Command(new TerritoriesAddToGroupsArguments(items), parameters).AsMqttResult<IList<TerritoryGroupWithChildrenDto>>(delivery => delivery.GetPayload<TerritoriesAddToGroupsResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<TerritoryGroupWithChildrenDto>> TerritoryAddToGroup(Guid territoryId, Guid territoryGroupId, RequestParameters parameters = null)
        {
            return await TerritoryAddToGroup(territoryId.ToString(), territoryGroupId.ToString(), parameters);
        }
        public async Task<MqttResult<TerritoryGroupWithChildrenDto>> TerritoryAddToGroup(string territoryId, string territoryGroupId, RequestParameters parameters = null)
        {
            // Builds one TerritoriesAddToGroupDto by object initializer, with the territory id
            // inside a HashSet. For territory t1 and group g1 the payload holds one item {GroupId
            // g1, IDs {t1}}. The first group of the reply is returned with its children, or null
            // if the reply has none.
            return await Command(new TerritoriesAddToGroupsArguments()
            {
                Items = new List<TerritoriesAddToGroupDto> { new TerritoriesAddToGroupDto() { GroupId = territoryGroupId, IDs = new HashSet<string>() { territoryId } } }
            }, parameters).AsMqttResult<TerritoryGroupWithChildrenDto>(delivery => delivery.GetPayload<TerritoriesAddToGroupsResponse>().Items?.FirstOrDefault());
        }
        public async Task<MqttResult<IList<TerritoryGroupWithChildrenDto>>> TerritoriesAddToGroup(IEnumerable<Guid> territoriesIds, Guid territoryGroupId, RequestParameters parameters = null)
        {
            return await TerritoriesAddToGroup(territoriesIds.Select(x => x.ToString()), territoryGroupId.ToString(), parameters);
        }
        public async Task<MqttResult<IList<TerritoryGroupWithChildrenDto>>> TerritoriesAddToGroup(IEnumerable<string> territoriesIds, string territoryGroupId, RequestParameters parameters = null)
        {
            // Uses the TerritoriesAddToGroupDto constructor with the id sequence and group id
            // instead of the initializer used above. How the sequence is stored, including any
            // duplicate handling, is left to that constructor.
            return await Command(new TerritoriesAddToGroupsArguments()
            {
                Items = new List<TerritoriesAddToGroupDto> { new TerritoriesAddToGroupDto(territoriesIds, territoryGroupId) }
            }, parameters).AsMqttResult<IList<TerritoryGroupWithChildrenDto>>(delivery => delivery.GetPayload<TerritoriesAddToGroupsResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<TerritoriesExcludeFromGroupsResponse>> TerritoryExcludeFromGroup(Guid territoryId, Guid territoryGroupId, RequestParameters parameters = null)
        {
            return await TerritoryExcludeFromGroup(territoryId.ToString(), territoryGroupId.ToString(), parameters);
        }
        public async Task<MqttResult<TerritoriesExcludeFromGroupsResponse>> TerritoryExcludeFromGroup(string territoryId, string territoryGroupId, RequestParameters parameters = null)
        {
            // Builds exclusion arguments with one TerritoriesExcludeDto holding a single territory
            // id. The projection reads the full TerritoriesExcludeFromGroupsResponse from the
            // payload instead of its items, as do all exclusion methods below.
            return await Command(new TerritoriesExcludeFromGroupsArguments()
            {
                Items = new List<TerritoriesExcludeDto>()
                {
                    new TerritoriesExcludeDto()
                    {
                        GroupId = territoryGroupId,
                        TerritoriesIds = new List<string>() {territoryId}
                    }
                }
            }, parameters).AsMqttResult<TerritoriesExcludeFromGroupsResponse>(delivery => delivery.GetPayload<TerritoriesExcludeFromGroupsResponse>());
        }
        public async Task<MqttResult<TerritoriesExcludeFromGroupsResponse>> TerritoriesExcludeFromGroup(IEnumerable<Guid> territoriesIds, Guid territoryGroupId, RequestParameters parameters = null)
        {
            return await TerritoriesExcludeFromGroup(territoriesIds.Select(x => x.ToString()), territoryGroupId.ToString(), parameters);
        }
        public async Task<MqttResult<TerritoriesExcludeFromGroupsResponse>> TerritoriesExcludeFromGroup(IEnumerable<string> territoriesIds, string territoryGroupId, RequestParameters parameters = null)
        {
            return await Command(new TerritoriesExcludeFromGroupsArguments()
            {
                Items = new List<TerritoriesExcludeDto>()
                {
                    new TerritoriesExcludeDto()
                    {
                        GroupId = territoryGroupId,
                        TerritoriesIds = territoriesIds?.ToList()
                    }
                }
            }, parameters).AsMqttResult<TerritoriesExcludeFromGroupsResponse>(delivery => delivery.GetPayload<TerritoriesExcludeFromGroupsResponse>());
        }

        public async Task<MqttResult<TerritoriesExcludeFromGroupsResponse>> TerritoryExcludeFromGroups(Guid territoryId, IEnumerable<Guid> territoriesGroupsIds, RequestParameters parameters = null)
        {
            return await TerritoryExcludeFromGroups(territoryId.ToString(), territoriesGroupsIds.Select(x => x.ToString()), parameters);
        }
        public async Task<MqttResult<TerritoriesExcludeFromGroupsResponse>> TerritoryExcludeFromGroups(string territoryId, IEnumerable<string> territoriesGroupsIds, RequestParameters parameters = null)
        {
            return await Command(new TerritoriesExcludeFromGroupsArguments()
            {
                Items = territoriesGroupsIds?.Select(x => new TerritoriesExcludeDto()
                {
                    GroupId = x,
                    TerritoriesIds = new List<string>() { territoryId }
                }).ToList()
            }, parameters).AsMqttResult<TerritoriesExcludeFromGroupsResponse>(delivery => delivery.GetPayload<TerritoriesExcludeFromGroupsResponse>());
        }

        public async Task<MqttResult<TerritoriesExcludeFromGroupsResponse>> TerritoriesExcludeFromGroups(IEnumerable<TerritoriesExcludeDto> items, RequestParameters parameters = null)
        {
            // Sends caller-built exclusion entries as given, for requests that mix several groups
            // and territory sets in one command.
            return await Command(new TerritoriesExcludeFromGroupsArguments(items), parameters).AsMqttResult<TerritoriesExcludeFromGroupsResponse>(delivery => delivery.GetPayload<TerritoriesExcludeFromGroupsResponse>());
        }

        public async Task<MqttResult<IList<TerritoryGroupDto>>> TerritoriesGroupsGetAll(RequestParameters parameters = null)
        {
            // Passes only the command name string, with no arguments object. The Items of
            // TerritoriesGroupsGetAllResponse are then unwrapped into a list.
            return await Command("territories_groups_get_all", parameters).AsMqttResult<IList<TerritoryGroupDto>>(delivery => delivery.GetPayload<TerritoriesGroupsGetAllResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<TerritoryGroupsListResponse>> TerritoryGroupsList(Pagination pagination = null, RequestParameters parameters = null)
        {
            // Paged counterpart of the get-all call. It returns the full
            // TerritoryGroupsListResponse instead of extracting its items.
            return await Command(new TerritoryGroupsListArguments(pagination), parameters).AsMqttResult<TerritoryGroupsListResponse>();
        }

        public async Task<MqttResult<TerritoryDigestWithGroupsDto>> TerritoryGroupsGetByTerritoryId(Guid territoryId, RequestParameters parameters = null)
        {
            return await TerritoryGroupsGetByTerritoryId(territoryId.ToString(), parameters);
        }
        public async Task<MqttResult<IList<TerritoryDigestWithGroupsDto>>> TerritoryGroupsGetByTerritoriesIds(IEnumerable<Guid> territoriesIds, RequestParameters parameters = null)
        {
            return await TerritoryGroupsGetByTerritoriesIds(territoriesIds.Select(x => x.ToString()), parameters);
        }
        public async Task<MqttResult<TerritoryDigestWithGroupsDto>> TerritoryGroupsGetByTerritoryId(string territoryId, RequestParameters parameters = null)
        {
            // A single territory id uses the batch lookup by territory ids and returns the first
            // TerritoryDigestWithGroupsDto. When the reply lists none, the result value is null.
            return await Command(new TerritoryGroupsGetByTerritoriesIdsArguments(territoryId), parameters).AsMqttResult<TerritoryDigestWithGroupsDto>(delivery => delivery.GetPayload<TerritoryGroupsGetByTerritoriesIdsResponse>().Items?.FirstOrDefault());
        }
        public async Task<MqttResult<IList<TerritoryDigestWithGroupsDto>>> TerritoryGroupsGetByTerritoriesIds(IEnumerable<string> territoriesIds, RequestParameters parameters = null)
        {
            return await Command(new TerritoryGroupsGetByTerritoriesIdsArguments(territoriesIds), parameters).AsMqttResult<IList<TerritoryDigestWithGroupsDto>>(delivery => delivery.GetPayload<TerritoryGroupsGetByTerritoriesIdsResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<EntityValidation<TerritoryValidateDto>>> TerritoryValidate(TerritoryValidateDto item, RequestParameters parameters = null)
        {
            // Validation replies carry their results in Validations rather than Items. The single
            // form returns the first validation entry, or null when none is present.
            return await Command(new TerritoriesValidateArguments(item), parameters).AsMqttResult<EntityValidation<TerritoryValidateDto>>(delivery => delivery.GetPayload<TerritoriesValidateResponse>().Validations?.FirstOrDefault());
        }
        public async Task<MqttResult<IList<EntityValidation<TerritoryValidateDto>>>> TerritoriesValidate(IEnumerable<TerritoryValidateDto> items, RequestParameters parameters = null)
        {
            return await Command(new TerritoriesValidateArguments(items), parameters).AsMqttResult<IList<EntityValidation<TerritoryValidateDto>>>(delivery => delivery.GetPayload<TerritoriesValidateResponse>().Validations.EmptyIfNull());
        }

        public async Task<MqttResult<TerritoriesBySubjectsAccessQueryResponse>> TerritoriesBySubjectsAccessQuery(TerritoriesBySubjectsAccessFilter filter, Pagination pagination = null, Sort sort = null, RequestParameters parameters = null)
        {
            // The arguments constructor takes pagination, sort and filter in that order, which
            // differs from this method's parameter order. Values are matched by position, so
            // reordering either side must keep the mapping. Pagination and sort may be null and
            // are passed through as given.
            return await Command(new TerritoriesBySubjectsAccessQueryArguments(pagination, sort, filter), parameters).AsMqttResult<TerritoriesBySubjectsAccessQueryResponse>();
        }
    }
}
