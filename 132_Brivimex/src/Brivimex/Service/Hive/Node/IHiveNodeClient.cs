/*
 * Declares the client contract for a single hive node. It offers two MQTT commands, Get and
 * Modify, each returning an MqttResult and taking optional RequestParameters, plus subscriptions
 * for state changes, received state, connection, disconnection and modification.
 */
using Brivimex.API.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Hive;
using Brivimex.Service.Hive.Node.Commands;
using Brivimex.Service.Hive.Node.Events;
using Brivimex.Service.Hive.Node.States;
using System.Threading.Tasks;

namespace Brivimex.Service.Hive.Node
{
	public interface IHiveNodeClient : IRemoteEndpoint
	{
		#region -- Endpoints (Commands) --

		// Get
		Task<MqttResult<NodeGetResponse>> Get(RequestParameters parameters = null);

		// Modify
		Task<MqttResult<NodeModifyResponse>> Modify(NodeModifyArguments arguments, RequestParameters parameters = null);

		#endregion

		#region -- Events & Subscriptions--

		IDeliverySubscription<StateChangedEvent<NodeState>> StateChanged { get; }
		IDeliverySubscription<NodeState> StateReceived { get; }
		/// <summary>
		/// Connected and Disconnected use the non-generic subscription type, so they carry no typed
		/// event payload.
		/// </summary>
		IDeliverySubscription Connected { get; }
		IDeliverySubscription Disconnected { get; }

		// Modified
		IDeliverySubscription<NodeModifiedEvent> Modified { get; }

		#endregion
	}
}
