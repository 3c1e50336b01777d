/*
 * Client-side proxy for a remote operator group service. Each public method packs its inputs into
 * an arguments object and sends it through the inherited Command call with optional request
 * parameters. The reply is then turned into an MqttResult. Guid overloads convert to strings and
 * hand off to the string overloads, so each operation builds its command in one single-id method
 * and one multi-id method. Four typed event subscriptions are created once in the constructor and
 * exposed read-only for callers to attach to.
 */
using Microsoft.Extensions.Logging;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Security;
using Brivimex.Segment.Service.Storage.OperatorGroup;
using Brivimex.Segment.Service.Storage.OperatorGroup.Commands;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using Brivimex.Segment.Service.Storage.OperatorGroup.Events;
using Brivimex.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage
{
    /// <summary>
    /// Inherits Command and the Events source from RemoteEndpoint; the endpoint name and signature
    /// are fixed in the constructor below.
    /// </summary>
    public class StorageOperatorGroupServiceClient : RemoteEndpoint, IStorageOperatorGroupServiceClient
    {
        /// <summary>
        /// The node goes through WithNode on the API signature, so the same class can address the
        /// service on different nodes; both node and logger may be null.
        /// </summary>
        public StorageOperatorGroupServiceClient(IServiceContext context, string? node = null, ILogger<IStorageOperatorGroupServiceClient>? logger = null) 
            : base(context, OperatorGroupAPI.Signature.WithNode(node), "operator_group_manager", logger)
        {
            // Subscriptions are built eagerly and the properties are get-only, so every user of
            // one client shares a single subscription per event type.
            OperatorGroupsAdded = Events.CreateTypedSubscription<OperatorGroupsAddedEvent>();
            OperatorGroupsModified = Events.CreateTypedSubscription<OperatorGroupsModifiedEvent>();
            OperatorGroupsDeleted = Events.CreateTypedSubscription<OperatorGroupsDeletedEvent>();
            ScopesModified = Events.CreateTypedSubscription<EntityScopesModifiedEvent>();
        }
             
        public IDeliverySubscription<OperatorGroupsAddedEvent> OperatorGroupsAdded { get; }
        public IDeliverySubscription<OperatorGroupsModifiedEvent> OperatorGroupsModified { get; }
        public IDeliverySubscription<OperatorGroupsDeletedEvent> OperatorGroupsDeleted { get; }
        public IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }
        
        #region - Commands -
        #region - Entity -
        /// <summary>
        /// A null pagination is handed to the arguments object as is, and the whole list response
        /// is returned without unwrapping its items.
        /// </summary>
        public async Task<MqttResult<OperatorGroupsListResponse>> List(Pagination? pagination = null, RequestParameters? parameters = null)
        {
            return await Command(new OperatorGroupsListArguments(pagination),
                parameters).AsMqttResult<OperatorGroupsListResponse>();
        }
        
        /// <summary>
        /// Unlike List, the caller builds the arguments object and it is sent unchanged.
        /// </summary>
        public async Task<MqttResult<OperatorGroupsQueryResponse>> Query(OperatorGroupsQueryArguments arguments, RequestParameters? parameters = null)
        {
            return await Command(arguments, parameters).AsMqttResult<OperatorGroupsQueryResponse>();
        }

        /// <summary>
        /// The Guid is formatted with its default ToString form, for example hyphen-separated
        /// groups of hex digits, before the string overload sends it.
        /// </summary>
        public async Task<MqttResult<OperatorGroupDto>> Get(Guid operatorGroupId, RequestParameters parameters)
        {
            return await Get(operatorGroupId.ToString(), parameters);
        }

        /// <summary>
        /// Select is deferred, so the Guids are converted when the string overload's arguments
        /// consume the sequence, not here.
        /// </summary>
        public async Task<MqttResult<IList<OperatorGroupDto>>> Get(IEnumerable<Guid> operatorGroupsIds, RequestParameters? parameters = null)
        {
            return await Get(operatorGroupsIds.Select(x => x.ToString()), parameters);
        }

        /// <summary>
        /// Even for one id the reply carries an Items list; the result is its first element, or
        /// null when Items is null or empty, so callers must handle a null value.
        /// </summary>
        public async Task<MqttResult<OperatorGroupDto>> Get(string operatorGroupId, RequestParameters parameters)
        {
            return await Command(new OperatorGroupsGetArguments(operatorGroupId),
                parameters).AsMqttResult(delivery => delivery.GetPayload<OperatorGroupsGetResponse>().Items?.FirstOrDefault());
        }

        /// <summary>
        /// For many ids Items goes through EmptyIfNull instead of the null-conditional first-item
        /// pick used by the single-id form.
        /// </summary>
        public async Task<MqttResult<IList<OperatorGroupDto>>> Get(IEnumerable<string> operatorGroupsIds, RequestParameters? parameters = null)
        {
            return await Command(new OperatorGroupsGetArguments(operatorGroupsIds),
                parameters).AsMqttResult(delivery => delivery.GetPayload<OperatorGroupsGetResponse>().Items.EmptyIfNull());
        }

        /// <summary>
        /// Adding one item still reads the batch response and takes the first returned group, or
        /// null if Items is null or empty.
        /// </summary>
        public async Task<MqttResult<OperatorGroupDto>> Add(OperatorGroupAddDto item, RequestParameters? parameters = null)
        {
            return await Command(new OperatorGroupsAddArguments(item),
                parameters).AsMqttResult(delivery => delivery.GetPayload<OperatorGroupsAddResponse>().Items?.FirstOrDefault());
        }

        public async Task<MqttResult<IList<OperatorGroupDto>>> Add(IEnumerable<OperatorGroupAddDto> items, RequestParameters? parameters = null)
        {
            return await Command(new OperatorGroupsAddArguments(items),
                parameters).AsMqttResult(delivery => delivery.GetPayload<OperatorGroupsAddResponse>().Items.EmptyIfNull());
        }

        /// <summary>
        /// Both Modify forms return the raw response, whereas Add and Delete unwrap the returned
        /// items.
        /// </summary>
        public async Task<MqttResult<OperatorGroupsModifyResponse>> Modify(OperatorGroupModifyDto item, RequestParameters? parameters = null)
        {
            return await Command(new OperatorGroupsModifyArguments(item),
                parameters).AsMqttResult<OperatorGroupsModifyResponse>();
        }

        public async Task<MqttResult<OperatorGroupsModifyResponse>> Modify(IEnumerable<OperatorGroupModifyDto> items, RequestParameters? parameters = null)
        {
            return await Command(new OperatorGroupsModifyArguments(items),
                parameters).AsMqttResult<OperatorGroupsModifyResponse>();
        }

        /// <summary>
        /// Same chain as Get: the Guid becomes a string and the string overload builds the command.
        /// </summary>
        public async Task<MqttResult<OperatorGroupDto>> Delete(Guid operatorGroupId, RequestParameters? parameters = null)
        {
            return await Delete(operatorGroupId.ToString(), parameters);
        }

        public async Task<MqttResult<IList<OperatorGroupDto>>> Delete(IEnumerable<Guid> operatorGroupsIds, RequestParameters? parameters = null)
        {
            return await Delete(operatorGroupsIds.Select(x => x.ToString()), parameters);
        }

        /// <summary>
        /// Result is the first group listed in the delete reply, or null when none is listed.
        /// </summary>
        public async Task<MqttResult<OperatorGroupDto>> Delete(string operatorGroupId, RequestParameters? parameters = null)
        {
            return await Command(new OperatorGroupsDeleteArguments(operatorGroupId),
                parameters).AsMqttResult(delivery => delivery.GetPayload<OperatorGroupsDeleteResponse>().Items?.FirstOrDefault());
        }

        public async Task<MqttResult<IList<OperatorGroupDto>>> Delete(IEnumerable<string> operatorGroupsIds, RequestParameters? parameters = null)
        {
            return await Command(new OperatorGroupsDeleteArguments(operatorGroupsIds),
                parameters).AsMqttResult(delivery => delivery.GetPayload<OperatorGroupsDeleteResponse>().Items.EmptyIfNull());
        }

        /// <summary>
        /// One scope still yields a list of groups; this and GetByScopes share one arguments type
        /// and one response shape.
        /// </summary>
        public async Task<MqttResult<IList<OperatorGroupDto>>> GetByScope(MandatorySecurityScope item, RequestParameters? parameters = null)
        {
            var arguments = new OperatorGroupsGetByScopesArguments(item);

            return await Command(arguments, parameters)
                .AsMqttResult(delivery => delivery.GetPayload<OperatorGroupsGetByScopesResponse>().Items.EmptyIfNull());
        }
        
        public async Task<MqttResult<IList<OperatorGroupDto>>> GetByScopes(IEnumerable<MandatorySecurityScope> items, RequestParameters? parameters = null)
        {
            var arguments = new OperatorGroupsGetByScopesArguments(items);

            return await Command(arguments, parameters)
                .AsMqttResult(delivery => delivery.GetPayload<OperatorGroupsGetByScopesResponse>().Items.EmptyIfNull());
        }
        #endregion

        #region - Scope -
        /// <summary>
        /// Scope commands pass a tuple of an explicit command name and the arguments, while the
        /// entity commands above pass only the arguments object.
        /// </summary>
        public async Task<MqttResult<EntityScope>> ScopesGet(string operatorGroupId, RequestParameters? parameters = null)
        {
            return await Command(("scopes_get", new EntitiesScopesGetArguments(operatorGroupId)), parameters)
                .AsMqttResult(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items?.FirstOrDefault());
        }

        /// <summary>
        /// Multi-id form of scopes_get; as with Get, Items passes through EmptyIfNull rather than
        /// taking a first element.
        /// </summary>
        public async Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<string> operatorGroupsIds, RequestParameters? parameters = null)
        {
            return await Command(("scopes_get", new EntitiesScopesGetArguments(operatorGroupsIds)), parameters)
                .AsMqttResult(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items.EmptyIfNull());
        }

        /// <summary>
        /// The caller builds the set arguments, and the response is returned whole under the
        /// scopes_set name.
        /// </summary>
        public async Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters? parameters = null)
        {
            return await Command(("scopes_set", arguments), parameters).AsMqttResult<EntitiesScopesSetResponse>();
        }
        #endregion
        #endregion
    }
}
