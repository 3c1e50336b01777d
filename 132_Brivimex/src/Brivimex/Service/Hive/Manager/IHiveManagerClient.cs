/*
 * Declares the client contract for a hive manager reached over MQTT. Each command is an async call
 * that returns an MqttResult wrapping a typed response, and each takes an optional
 * RequestParameters that defaults to null. Batch forms take collections of names, ids, addresses
 * or categories, and several have single-item forms beside them. Change notifications are exposed
 * as read-only delivery subscriptions for node registration, modification, unregistration,
 * connection and disconnection.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Hive;
using Brivimex.Service.Hive.Dto;
using Brivimex.Service.Hive.Manager.Commands;
using Brivimex.Service.Hive.Manager.Events;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace Brivimex.Service.Hive.Manager
{
	/// <summary>
	/// Extends IRemoteEndpoint, so a manager client is also a remote endpoint. The single-address
	/// and single-category lookups return the same response types as their batch forms, while
	/// NodeGet and NodeGetByID return a bare NodeDto.
	/// </summary>
	public interface IHiveManagerClient : IRemoteEndpoint
	{
		#region -- Endpoints (Commands) --

		// Discover
		Task<MqttResult<NodesDiscoverResponse>> NodesDiscover(NodeType? type = null, RequestParameters parameters = null);

		// Probe
		Task<MqttResult<NodesProbeResponse>> NodesProbe(IEnumerable<NodeProbeDto> items, RequestParameters parameters = null);

		// List
		Task<MqttResult<NodesListResponse>> NodesList(NodesListArguments arguments = null, RequestParameters parameters = null);

		// Get this
		Task<MqttResult<NodeThisGetResponse>> NodeThisGet(RequestParameters parameters = null);

		// Get by name
		Task<MqttResult<NodeDto>> NodeGet(string name, RequestParameters parameters = null);

		// Get
		Task<MqttResult<NodesGetResponse>> NodesGet(IEnumerable<string> names, RequestParameters parameters = null);

		// Get by id
		Task<MqttResult<NodeDto>> NodeGetByID(Guid id, RequestParameters parameters = null);

		// Get by ids
		Task<MqttResult<NodesGetByIDsResponse>> NodesGetByIDs(IEnumerable<Guid> ids, RequestParameters parameters = null);

		// Get by address
		Task<MqttResult<NodesGetByAddressesResponse>> NodesGetByAddresses(IEnumerable<IPAddress> addresses, RequestParameters parameters = null);

		// Get by address
		Task<MqttResult<NodesGetByAddressesResponse>> NodesGetByAddress(IPAddress address, RequestParameters parameters = null);

		// Get by category
		Task<MqttResult<NodesGetByCategoriesResponse>> NodesGetByCategory(string category, RequestParameters parameters = null);

		// Get by category
		Task<MqttResult<NodesGetByCategoriesResponse>> NodesGetByCategories(IEnumerable<string> categories, RequestParameters parameters = null);

		// Get by correlationData
		Task<MqttResult<NodesGetByCorrelationDataResponse>> NodesGetByCorrelationData<T>(T correlationData, RequestParameters parameters = null);

		// Query
		Task<MqttResult<NodesQueryResponse>> NodesQuery(string query, Pagination pagination = null, RequestParameters parameters = null);

		// Modify
		Task<MqttResult<NodesModifyResponse>> NodesModify(IEnumerable<NodeNamedMutationDto> items, RequestParameters parameters = null);

		// Register
		Task<MqttResult<NodesRegisterResponse>> NodesRegister(IEnumerable<NodeRegisterDto> items, RequestParameters parameters = null);
		/// <summary>
		/// The single-item register returns one NodeRegisterResultDto rather than the batch
		/// NodesRegisterResponse.
		/// </summary>
		Task<MqttResult<NodeRegisterResultDto>> NodeRegister(NodeRegisterDto item, RequestParameters parameters = null);

		// Unregister
		Task<MqttResult<NodesUnregisterResponse>> NodesUnregister(IEnumerable<string> names, RequestParameters parameters = null);
		/// <summary>
		/// Unregistering by one name returns a NodeDto, while the batch form returns a
		/// NodesUnregisterResponse.
		/// </summary>
		Task<MqttResult<NodeDto>> NodeUnregister(string name, RequestParameters parameters = null);

		#endregion

		#region -- Events & Subscriptions--

		/// <summary>
		/// These subscriptions cover registry changes (registration, modification and
		/// unregistration), and each carries its own event type.
		/// </summary>
		IDeliverySubscription<NodesRegisteredEvent> NodesRegistered { get; }
		IDeliverySubscription<NodesModifiedEvent> NodesModified { get; }
		IDeliverySubscription<NodesUnregisteredEvent> NodesUnregistered { get; }

		/// <summary>
		/// These subscriptions cover node connection and disconnection, kept apart from the
		/// registry-change events above.
		/// </summary>
		IDeliverySubscription<NodeConnectedEvent> NodeConnected { get; }
		IDeliverySubscription<NodeDisconnectedEvent> NodeDisconnected { get; }

		#endregion
	}
}
