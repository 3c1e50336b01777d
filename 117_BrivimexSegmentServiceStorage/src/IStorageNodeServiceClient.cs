/*
 * Declares the client contract for nodes in the storage service: four event subscriptions, plus
 * request calls that each return a Task of MqttResult and take an optional RequestParameters
 * defaulting to null. Nodes are registered by IP address, unregistered by name, and their entity
 * scopes can be read and set through separate calls.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.Node.Commands;
using Brivimex.Segment.Service.Storage.Node.Dto;
using Brivimex.Segment.Service.Storage.Node.Events;
using Brivimex.Service;
using TaskEx = System.Threading.Tasks.Task;

namespace Brivimex.Segment.Service.Storage
{
    public interface IStorageNodeServiceClient : IRemoteEndpoint
    {
        IDeliverySubscription<NodesModifiedEvent> NodesModified { get; }

        IDeliverySubscription<NodesRegisteredEvent> NodesRegistered { get; }

        IDeliverySubscription<NodesUnregisteredEvent> NodesUnregistered { get; }

        IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }

        Task<MqttResult<NodesListResponse>> List(Pagination pagination = null, RequestParameters parameters = null);

        Task<MqttResult<NodeDto>> Get(Guid id, RequestParameters parameters = null);

        Task<MqttResult<IList<NodeDto>>> Get(IEnumerable<Guid> ids, RequestParameters parameters = null);

        Task<MqttResult<NodeDto>> Get(string nodeId, RequestParameters parameters = null);

        Task<MqttResult<IList<NodeDto>>> Get(IEnumerable<string> nodesIds, RequestParameters parameters = null);
        /// <summary>
        /// Each QueryQl overload adds a NodeFilter and then a Sort ahead of the required
        /// Pagination, and the query string stays optional, defaulting to null.
        /// </summary>
        Task<MqttResult<NodesQueryQlResponse>> QueryQl(Pagination pagination, string query = null, RequestParameters parameters = null);
        Task<MqttResult<NodesQueryQlResponse>> QueryQl(Node.Filters.NodeFilter filter, Pagination pagination, string query = null, RequestParameters parameters = null);
        Task<MqttResult<NodesQueryQlResponse>> QueryQl(Node.Filters.NodeFilter filter, Sort sort, Pagination pagination, string query = null, RequestParameters parameters = null);

        /// <summary>
        /// Discover takes no arguments besides the request parameters.
        /// </summary>
        Task<MqttResult<NodesDiscoverResponse>> Discover(RequestParameters parameters = null);

        Task<MqttResult<NodesModifyResponse>> Modify(NodeModifyDto item, RequestParameters parameters = null);

        Task<MqttResult<NodesModifyResponse>> Modify(IEnumerable<NodeModifyDto> items, RequestParameters parameters = null);

        /// <summary>
        /// Login and password default to null, and the batch overload takes one login and password
        /// pair for all of the addresses.
        /// </summary>
        Task<MqttResult<NodeRegisterDto>> Register(IPAddress ip, string login = null, string password = null, RequestParameters parameters = null);

        Task<MqttResult<IList<NodeRegisterDto>>> Register(IEnumerable<IPAddress> ips, string login = null, string password = null, RequestParameters parameters = null);

        /// <summary>
        /// Unregister is keyed by node name and returns NodeDto, while Get is keyed by Guid or
        /// string ids.
        /// </summary>
        Task<MqttResult<NodeDto>> Unregister(string name, RequestParameters parameters = null);

        Task<MqttResult<IList<NodeDto>>> Unregister(IEnumerable<string> names, RequestParameters parameters = null);

        Task<MqttResult<EntityScope>> ScopesGet(string nodeId, RequestParameters parameters = null);

        Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<string> nodesIds,
            RequestParameters parameters = null);

        /// <summary>
        /// Setting scopes takes one arguments object and returns EntitiesScopesSetResponse, whereas
        /// ScopesGet returns EntityScope values for one or several node ids.
        /// </summary>
        Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null);
    }
}
