/*
 * Exposes the hive manager's remote API as typed async methods over the message bus, plus typed
 * subscriptions for node lifecycle events. Nearly every command method follows one path. It builds
 * the command's arguments object and hands it, with the optional RequestParameters, to the
 * inherited Command. It then converts the delivery to an MqttResult of the response type.
 * Single-item shortcuts reuse the plural argument types, and where they return one DTO they pass a
 * transform that maps the plural response down to it.
 */
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Events;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Hive;
using Brivimex.Service;
using Brivimex.Service.Hive.Manager.Commands;
using Brivimex.Service.Hive.Manager.Events;

using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace Brivimex.Service.Hive.Manager
{
    using Brivimex.Service.Hive.Dto;

    /// <summary>
    /// Targets the endpoint named by the manager API signature, optionally pinned to one node, and
    /// passes the fixed string "hive" to the base constructor.
    /// </summary>
    internal class HiveManagerClient
        : RemoteEndpoint, IHiveManagerClient
    {
        public static readonly TimeSpan SearchTimeoutDefault = TimeSpan.FromSeconds(10);
        public static readonly TimeSpan AddTimeoutPerNode = TimeSpan.FromSeconds(1);

        /// <summary>
        /// node may be null and is handed to WithNode unchanged. A null logger is also accepted,
        /// which matters because the factories resolve it with GetService.
        /// </summary>
        public HiveManagerClient(IServiceContext context, string node = null, ILogger<HiveManagerClient> logger = null)
            : base(context, HiveManagerAPI.Signature.WithNode(node), "hive", logger)
        {
            // Get-only properties can only be assigned in the constructor, so all five
            // subscriptions are created here, each typed to one event payload class.
            NodesRegistered = Events.CreateTypedSubscription<NodesRegisteredEvent>();
            NodesModified = Events.CreateTypedSubscription<NodesModifiedEvent>();
            NodesUnregistered = Events.CreateTypedSubscription<NodesUnregisteredEvent>();
            NodeConnected = Events.CreateTypedSubscription<NodeConnectedEvent>();
            NodeDisconnected = Events.CreateTypedSubscription<NodeDisconnectedEvent>();
        }

        /// <summary>
        /// FromType is called on every read of this property; no result is kept in a field here.
        /// </summary>
        public override IApiEndpointMetadata API => ApiMetadata.FromType<HiveManagerAPI>();

        public IDeliverySubscription<NodesRegisteredEvent> NodesRegistered { get; }
        public IDeliverySubscription<NodesModifiedEvent> NodesModified { get; }
        public IDeliverySubscription<NodesUnregisteredEvent> NodesUnregistered { get; }
        public IDeliverySubscription<NodeConnectedEvent> NodeConnected { get; }
        public IDeliverySubscription<NodeDisconnectedEvent> NodeDisconnected { get; }

        /// <summary>
        /// The only command sent by name alone, with no arguments object.
        /// </summary>
        public Task<MqttResult<NodeThisGetResponse>> NodeThisGet(RequestParameters parameters = null) => Command("node_this_get", parameters).AsMqttResult<NodeThisGetResponse>();

        /// <summary>
        /// A null type is stored in the arguments unchanged.
        /// </summary>
        public Task<MqttResult<NodesDiscoverResponse>> NodesDiscover(NodeType? type = null, RequestParameters parameters = null) => Command(new NodesDiscoverArguments { Type = type }, parameters).AsMqttResult<NodesDiscoverResponse>();

        public Task<MqttResult<NodesProbeResponse>> NodesProbe(IEnumerable<NodeProbeDto> items, RequestParameters parameters = null) => Command(new NodesProbeArguments(items), parameters).AsMqttResult<NodesProbeResponse>();

        /// <summary>
        /// Unlike the other commands, the caller builds the arguments, and a null value is passed
        /// straight to Command.
        /// </summary>
        public Task<MqttResult<NodesListResponse>> NodesList(NodesListArguments arguments = null, RequestParameters parameters = null) => Command(arguments, parameters).AsMqttResult<NodesListResponse>();
        public Task<MqttResult<NodesGetResponse>> NodesGet(IEnumerable<string> names, RequestParameters parameters = null) => Command(new NodesGetArguments(names), parameters).AsMqttResult<NodesGetResponse>();
        /// <summary>
        /// Wraps the single name in the plural arguments and uses FirstItemOrDefault to reduce
        /// NodesGetResponse to one NodeDto. NodeGetByID, NodeRegister and NodeUnregister follow the
        /// same pattern.
        /// </summary>
        public Task<MqttResult<NodeDto>> NodeGet(string name, RequestParameters parameters = null) => Command(new NodesGetArguments(name), parameters).AsMqttResult<NodeDto>(DeliveryDataTransform.FirstItemOrDefault<NodesGetResponse, NodeDto>);

        public Task<MqttResult<NodesGetByIDsResponse>> NodesGetByIDs(IEnumerable<Guid> ids, RequestParameters parameters = null) => Command(new NodesGetByIDsArguments(ids), parameters).AsMqttResult<NodesGetByIDsResponse>();
        public Task<MqttResult<NodeDto>> NodeGetByID(Guid id, RequestParameters parameters = null) => Command(new NodesGetByIDsArguments(id), parameters).AsMqttResult<NodeDto>(DeliveryDataTransform.FirstItemOrDefault<NodesGetByIDsResponse, NodeDto>);

        /// <summary>
        /// Unlike NodeGet, this single-item form still returns the plural response, as does
        /// NodesGetByCategory, so callers pick the entry out themselves.
        /// </summary>
        public Task<MqttResult<NodesGetByAddressesResponse>> NodesGetByAddress(IPAddress address, RequestParameters parameters = null) => Command(new NodesGetByAddressesArguments(address), parameters).AsMqttResult<NodesGetByAddressesResponse>();
        public Task<MqttResult<NodesGetByAddressesResponse>> NodesGetByAddresses(IEnumerable<IPAddress> addresses, RequestParameters parameters = null) => Command(new NodesGetByAddressesArguments(addresses), parameters).AsMqttResult<NodesGetByAddressesResponse>();

        public Task<MqttResult<NodesGetByCategoriesResponse>> NodesGetByCategories(IEnumerable<string> categories, RequestParameters parameters = null) => Command(new NodesGetByCategoriesArguments(categories), parameters).AsMqttResult<NodesGetByCategoriesResponse>();
        public Task<MqttResult<NodesGetByCategoriesResponse>> NodesGetByCategory(string category, RequestParameters parameters = null) => Command(new NodesGetByCategoriesArguments(category), parameters).AsMqttResult<NodesGetByCategoriesResponse>();

        /// <summary>
        /// Generic over the correlation payload. The arguments come from the static Create method
        /// rather than a constructor.
        /// </summary>
        public Task<MqttResult<NodesGetByCorrelationDataResponse>> NodesGetByCorrelationData<T>(T correlationData, RequestParameters parameters = null) => Command(NodesGetByCorrelationDataArguments.Create(correlationData), parameters).AsMqttResult<NodesGetByCorrelationDataResponse>();

        public Task<MqttResult<NodesModifyResponse>> NodesModify(IEnumerable<NodeNamedMutationDto> items, RequestParameters parameters = null) => Command(new NodesModifyArguments(items), parameters).AsMqttResult<NodesModifyResponse>();

        /// <summary>
        /// pagination is optional and travels with the query string in one arguments object.
        /// </summary>
        public Task<MqttResult<NodesQueryResponse>> NodesQuery(string query, Pagination pagination = null, RequestParameters parameters = null) => Command(new NodesQueryArguments(query, pagination), parameters).AsMqttResult<NodesQueryResponse>();

        public Task<MqttResult<NodesRegisterResponse>> NodesRegister(IEnumerable<NodeRegisterDto> items, RequestParameters parameters = null) => Command(new NodesRegisterArguments(items), parameters).AsMqttResult<NodesRegisterResponse>();
        public Task<MqttResult<NodeRegisterResultDto>> NodeRegister(NodeRegisterDto item, RequestParameters parameters = null) => Command(new NodesRegisterArguments(item), parameters).AsMqttResult<NodeRegisterResultDto>(DeliveryDataTransform.FirstItemOrDefault<NodesRegisterResponse, NodeRegisterResultDto>);

        public Task<MqttResult<NodesUnregisterResponse>> NodesUnregister(IEnumerable<string> names, RequestParameters parameters = null) => Command(new NodesUnregisterArguments(names), parameters).AsMqttResult<NodesUnregisterResponse>();
        public Task<MqttResult<NodeDto>> NodeUnregister(string name, RequestParameters parameters = null) => Command(new NodesUnregisterArguments(name), parameters).AsMqttResult<NodeDto>(DeliveryDataTransform.FirstItemOrDefault<NodesUnregisterResponse, NodeDto>);
    }
}
