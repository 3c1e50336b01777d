/*
 * Declares the contract for talking to an MQTT broker as a remote endpoint. It exposes typed
 * subscriptions for client connect, connection-failure and disconnect events, and request methods
 * for listing and disconnecting clients and for listing, reading and clearing retained messages.
 * Most requests return an MqttResult wrapping the payload and take optional RequestParameters; the
 * operator count instead returns a plain number.
 */
namespace Brivimex.Service.MqttBroker.Client
{
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using Bus.Mqtt;
	using Dto;
	using Events;

	public interface IMqttBrokerClient : IRemoteEndpoint
	{
		/// <summary>
		/// Typed delivery subscriptions that receive the broker's client lifecycle events.
		/// </summary>
		IDeliverySubscription<BrokerClientConnectedEvent> ClientConnected { get; }
		IDeliverySubscription<BrokerClientConnectionFailedEvent> ClientConnectionFailed { get; }
		IDeliverySubscription<BrokerClientDisconnectedEvent> ClientDisconnected { get; }

		/// <summary>
		/// Each client request can be tuned per call through the optional RequestParameters.
		/// </summary>
		Task<MqttResult<IList<MqttClientConnectionDto>>> ClientsList( RequestParameters parameters = default );
		Task<MqttResult<MqttClientConnectionDto>> ClientDisconnect( string id, RequestParameters parameters = default );
		Task<MqttResult<IList<MqttClientConnectionDto>>> ClientsDisconnect( IEnumerable<string> ids, RequestParameters parameters = default );

		/// <summary>
		/// Retained-message queries accept topic filters or a header filter, and each has a
		/// single-filter overload.
		/// </summary>
		Task<MqttResult<IList<string>>> RetainedMessageTopicsList( RequestParameters parameters = default );
		Task<MqttResult<IList<MqttApplicationMessageDto>>> RetainedMessagesGet( IEnumerable<string> topicFilters, RequestParameters parameters = default );
		Task<MqttResult<IList<MqttApplicationMessageDto>>> RetainedMessagesGet( string topicFilter, RequestParameters parameters = default );
		Task<MqttResult<IList<MqttApplicationMessageDto>>> RetainedMessagesGetByHeader( MqttMessageHeaderFilter filter, RequestParameters parameters = default );
		Task<MqttResult<IList<MqttApplicationMessageDto>>> RetainedMessagesClear( IEnumerable<string> topicFilters, RequestParameters parameters = default );
		Task<MqttResult<IList<MqttApplicationMessageDto>>> RetainedMessagesClear( string topicFilter, RequestParameters parameters = default );
		Task<MqttResult<IList<MqttApplicationMessageDto>>> RetainedMessagesClearByHeader( MqttMessageHeaderFilter filter, RequestParameters parameters = default );

		/// <summary>
		/// Takes no RequestParameters and returns a bare count rather than an MqttResult.
		/// </summary>
		Task<ulong> OperatorsConnectedCountGet();
		Task<MqttResult<IList<MqttClientConnectionDto>>> ClientsGetByPrincipalNames( IList<string> arguments, RequestParameters parameters = default );
	}
}
