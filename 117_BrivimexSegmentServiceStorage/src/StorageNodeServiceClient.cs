/*
 * Wraps the remote node-manager endpoint in typed request methods. Each method builds an arguments
 * object and sends it through the inherited Command call with optional request parameters. It then
 * turns the reply into an MqttResult, either as the whole response or by pulling Items out of the
 * payload. Single-item overloads keep the first returned item, while collection overloads return
 * the whole Items list. Four typed event subscriptions are created once in the constructor and
 * exposed as properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Segment.Service.Storage.Node;
using Brivimex.Segment.Service.Storage.Node.Commands;
using Brivimex.Segment.Service.Storage.Node.Dto;
using Brivimex.Segment.Service.Storage.Node.Events;
using Brivimex.Segment.Service.Storage.Node.Filters;

namespace Brivimex.Segment.Service.Storage 
{
    class StorageNodeServiceClient : RemoteEndpoint, IStorageNodeServiceClient
    {
        /// <summary>
        /// The node argument narrows the NodeAPI signature to one node; when omitted it stays null
        /// and is passed to WithNode as is, with "node_manager" handed to the base endpoint
        /// alongside it, and the logger is optional too.
        /// </summary>
        public StorageNodeServiceClient(IServiceContext context, string node = null, ILogger<IStorageNodeServiceClient> logger = null) : base(context, NodeAPI.Signature.WithNode(node), "node_manager", logger)
        {
            // Subscriptions are created here, once per client, so the properties below are set for
            // the client's whole life and each is typed to a single event class.
            NodesModified = Events.CreateTypedSubscription<NodesModifiedEvent>(); 
            NodesRegistered = Events.CreateTypedSubscription<NodesRegisteredEvent>(); 
            NodesUnregistered = Events.CreateTypedSubscription<NodesUnregisteredEvent>(); 
            ScopesModified = Events.CreateTypedSubscription<EntityScopesModifiedEvent>();
        }

        /// <summary>
        /// Expression-bodied, so the metadata is rebuilt from the NodeAPI type on every read rather
        /// than kept in a field.
        /// </summary>
        public override IApiEndpointMetadata API => ApiMetadata.FromType<NodeAPI>();

        public IDeliverySubscription<NodesModifiedEvent> NodesModified { get; }
        public IDeliverySubscription<NodesRegisteredEvent> NodesRegistered { get; }
        public IDeliverySubscription<NodesUnregisteredEvent> NodesUnregistered { get; }
        public IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }

        public async Task<MqttResult<NodesListResponse>> List(Pagination pagination = null, RequestParameters parameters = null)
            => (await Command(new NodesListArguments(pagination), parameters)).AsMqttResult<NodesListResponse>();

        /// <summary>
        /// Guid ids are formatted with ToString in the default hyphenated 36-character form, then
        /// handed to the string overload so both paths send the same request.
        /// </summary>
        public async Task<MqttResult<NodeDto>> Get(Guid nodeId, RequestParameters parameters = null) => await Get(nodeId.ToString(), parameters);

        public async Task<MqttResult<IList<NodeDto>>> Get(IEnumerable<Guid> nodesIds, RequestParameters parameters = null)
            => await Get(nodesIds.Select(x => x.ToString()), parameters);

        /// <summary>
        /// The response may list several nodes and only the first is kept; a null Items list gives
        /// null through ?. and an empty list gives null through FirstOrDefault, so callers must
        /// check the value.
        /// </summary>
        public async Task<MqttResult<NodeDto>> Get(string nodeId, RequestParameters parameters = null) =>
            (await Command(new NodesGetArguments(nodeId), parameters))
                .AsMqttResult(delivery => delivery.GetPayload<NodesGetResponse>().Items?.FirstOrDefault());

        /// <summary>
        /// Unlike the single-id overload, Items is not null-conditioned here but passed through
        /// EmptyIfNull before being returned as the whole list.
        /// </summary>
        public async Task<MqttResult<IList<NodeDto>>> Get(IEnumerable<string> nodesIds, RequestParameters parameters = null) =>
            (await Command(new NodesGetArguments(nodesIds), parameters))
                .AsMqttResult(delivery => delivery.GetPayload<NodesGetResponse>().Items.EmptyIfNull());

        /// <summary>
        /// The pagination-only and filter overloads both funnel into the full version with a null
        /// sort (and a null filter here), so every query goes out as one NodesQueryQlArguments
        /// shape.
        /// </summary>
        public async Task<MqttResult<NodesQueryQlResponse>> QueryQl(Pagination pagination, string query = null, RequestParameters parameters = null)
            => await QueryQl(null, null, pagination, query, parameters);
        
        public async Task<MqttResult<NodesQueryQlResponse>> QueryQl(NodeFilter filter, Pagination pagination, string query = null, RequestParameters parameters = null)
            => await QueryQl(filter, null, pagination, query, parameters);

        public async Task<MqttResult<NodesQueryQlResponse>> QueryQl(NodeFilter filter, Sort sort, Pagination pagination, string query = null, RequestParameters parameters = null)
        {
            // The query text goes into Fieldset, not Filter; filter, sort and pagination are
            // copied unchanged, nulls included.
            var commandResult = await Command(new NodesQueryQlArguments {
                Filter = filter,
                Pagination = pagination,
                Sort = sort,
                Fieldset = query
            }, parameters );

            // The whole payload is returned, not just its items.
            return commandResult.AsMqttResult(d => d.GetPayload<NodesQueryQlResponse>());
        }

        /// <summary>
        /// Discover sends the bare command name with no arguments object, unlike the list and get
        /// calls.
        /// </summary>
        public async Task<MqttResult<NodesDiscoverResponse>> Discover(RequestParameters parameters = null)
            => (await Command("nodes_discover", parameters)).AsMqttResult<NodesDiscoverResponse>();

        public async Task<MqttResult<NodesModifyResponse>> Modify(NodeModifyDto item, RequestParameters parameters = null)
            => (await Command(new NodesModifyArguments(item), parameters)).AsMqttResult<NodesModifyResponse>();

        public async Task<MqttResult<NodesModifyResponse>> Modify(IEnumerable<NodeModifyDto> items, RequestParameters parameters = null)
            => (await Command(new NodesModifyArguments(items), parameters)).AsMqttResult<NodesModifyResponse>();

        /// <summary>
        /// Like the single Get, one IP yields the first returned registration, or null when Items
        /// is null or empty.
        /// </summary>
        public async Task<MqttResult<NodeRegisterDto>> Register(IPAddress ip, string login = null, string password = null, RequestParameters parameters = null)
            => (await Command(new NodesRegisterArguments(ip), parameters))
                .AsMqttResult(delivery => delivery.GetPayload<NodesRegisterResponse>().Items?.FirstOrDefault());

        public async Task<MqttResult<IList<NodeRegisterDto>>> Register(IEnumerable<IPAddress> ips, string login = null, string password = null, RequestParameters parameters = null)
            => (await Command(new NodesRegisterArguments(ips), parameters))
                .AsMqttResult(delivery => delivery.GetPayload<NodesRegisterResponse>().Items.EmptyIfNull());
        
        public async Task<MqttResult<NodeDto>> Unregister(string name, RequestParameters parameters = null)
            => (await Command(new NodesUnregisterArguments(name), parameters))
                .AsMqttResult(delivery => delivery.GetPayload<NodesUnregisterResponse>().Items?.FirstOrDefault());

        public async Task<MqttResult<IList<NodeDto>>> Unregister(IEnumerable<string> names, RequestParameters parameters = null)
            => (await Command(new NodesUnregisterArguments(names), parameters))
                .AsMqttResult(delivery => delivery.GetPayload<NodesUnregisterResponse>().Items.EmptyIfNull());

        /// <summary>
        /// Scope calls pass a tuple of command name and arguments, so the name is stated here; the
        /// single-node form keeps the first scope or null.
        /// </summary>
        public async Task<MqttResult<EntityScope>> ScopesGet(string nodeId, RequestParameters parameters = null)
            => (await Command(("scopes_get", new EntitiesScopesGetArguments(nodeId)), parameters))
                .AsMqttResult(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items?.FirstOrDefault());

        public async Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<string> nodesIds, RequestParameters parameters = null)
            => (await Command(("scopes_get", new EntitiesScopesGetArguments(nodesIds)), parameters))
                .AsMqttResult(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items.EmptyIfNull());

        /// <summary>
        /// The caller builds the arguments itself and the full response comes back unchanged.
        /// </summary>
        public async Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments,
            RequestParameters parameters = null)
            => (await Command(("scopes_set", arguments), parameters))
                .AsMqttResult<EntitiesScopesSetResponse>();
    }
}
