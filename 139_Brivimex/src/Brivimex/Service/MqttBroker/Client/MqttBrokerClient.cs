/*
 * Implements the broker client as a RemoteEndpoint bound to the broker API signature for a chosen
 * node. Every request method sends a command, either named by a string or built from an arguments
 * object, through the base Command call. AsMqttResult then turns the delivery into an MqttResult
 * by extracting a typed response payload. List-returning methods pass the payload list through
 * EmptyIfNull, so a successful reply with no items yields an empty list instead of null.
 * Single-filter overloads wrap their argument in a one-element array and delegate to the list
 * form.
 */
namespace Brivimex.Service.MqttBroker.Client
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using Microsoft.Extensions.Logging;
	using API;
	using API.Metadata;
	using Bus.Mqtt;
	using Commands;
	using Dto;
	using Events;

	class MqttBrokerClient : RemoteEndpoint, IMqttBrokerClient
	{
		/// <summary>
		/// The node selects which broker instance the signature targets, and "mqtt_broker" is
		/// passed to the base as the endpoint's name. The three event subscriptions come from the
		/// base Events source, so they share the endpoint's delivery channel.
		/// </summary>
		public MqttBrokerClient( IServiceContext context, string node = default, ILogger<MqttBrokerClient> logger = default )
			: base( context, MqttBrokerAPI.Signature.WithNode( node ), "mqtt_broker", logger )
		{
			ClientConnected = Events.CreateTypedSubscription<BrokerClientConnectedEvent>();
			ClientConnectionFailed = Events.CreateTypedSubscription<BrokerClientConnectionFailedEvent>();
			ClientDisconnected = Events.CreateTypedSubscription<BrokerClientDisconnectedEvent>();
		}

		/// <summary>
		/// Metadata is derived from the MqttBrokerAPI type, matching the signature passed to the
		/// base constructor.
		/// </summary>
		public override IApiEndpointMetadata API => ApiMetadata.FromType<MqttBrokerAPI>();

		public IDeliverySubscription<BrokerClientConnectedEvent> ClientConnected { get; }
		public IDeliverySubscription<BrokerClientConnectionFailedEvent> ClientConnectionFailed { get; }
		public IDeliverySubscription<BrokerClientDisconnectedEvent> ClientDisconnected { get; }

		/// <summary>
		/// Uses a string-named command because listing needs no arguments; a missing Items list
		/// becomes an empty list.
		/// </summary>
		public async Task<MqttResult<IList<MqttClientConnectionDto>>> ClientsList( RequestParameters parameters = default ) => await Command( "broker_clients_list", parameters ).AsMqttResult( delivery => ( delivery.GetPayload<BrokerClientsListResponse>().Items ).EmptyIfNull() );
		/// <summary>
		/// Reuses the multi-id disconnect arguments with one id and keeps only the first returned
		/// item, which is null when the reply has no items.
		/// </summary>
		public Task<MqttResult<MqttClientConnectionDto>> ClientDisconnect( string id, RequestParameters parameters = default ) => Command( new BrokerClientsDisconnectArguments( id ), parameters ).AsMqttResult( delivery => delivery.GetPayload<BrokerClientsDisconnectResponse>().Items?.FirstOrDefault() );
		public Task<MqttResult<IList<MqttClientConnectionDto>>> ClientsDisconnect( IEnumerable<string> ids, RequestParameters parameters = default ) => Command( new BrokerClientsDisconnectArguments( ids ), parameters ).AsMqttResult( delivery => ( delivery.GetPayload<BrokerClientsDisconnectResponse>().Items ).EmptyIfNull() );

		public Task<MqttResult<IList<string>>> RetainedMessageTopicsList( RequestParameters parameters = default ) => ( Command( "broker_retained_message_topics_list", parameters ) ).AsMqttResult( delivery => ( delivery.GetPayload<BrokerRetainedMessageTopicsListResponse>().Topics ).EmptyIfNull() );

		public Task<MqttResult<IList<MqttApplicationMessageDto>>> RetainedMessagesGet( IEnumerable<string> topicFilters, RequestParameters parameters = default ) => ( Command( new BrokerRetainedMessagesGetArguments( topicFilters ), parameters ) ).AsMqttResult( delivery => ( delivery.GetPayload<BrokerRetainedMessagesGetResponse>().Items ).EmptyIfNull() );
		/// <summary>
		/// A single topic filter becomes a one-element array, so it follows exactly the same path
		/// as the list overload.
		/// </summary>
		public Task<MqttResult<IList<MqttApplicationMessageDto>>> RetainedMessagesGet( string topicFilter, RequestParameters parameters = default ) => RetainedMessagesGet( new[] { topicFilter }, parameters );
		public Task<MqttResult<IList<MqttApplicationMessageDto>>> RetainedMessagesGetByHeader( MqttMessageHeaderFilter filter, RequestParameters parameters = default ) => ( Command( new BrokerRetainedMessagesGetByHeaderArguments( filter ), parameters ) ).AsMqttResult( delivery => ( delivery.GetPayload<BrokerRetainedMessagesGetByHeaderResponse>().Items ).EmptyIfNull() );
		public Task<MqttResult<IList<MqttApplicationMessageDto>>> RetainedMessagesClear( IEnumerable<string> topicFilters, RequestParameters parameters = default ) => ( Command( new BrokerRetainedMessagesClearArguments( topicFilters ), parameters ) ).AsMqttResult( delivery => ( delivery.GetPayload<BrokerRetainedMessagesClearResponse>().Items ).EmptyIfNull() );
		public Task<MqttResult<IList<MqttApplicationMessageDto>>> RetainedMessagesClear( string topicFilter, RequestParameters parameters = default ) => RetainedMessagesClear( new[] { topicFilter }, parameters );
		public Task<MqttResult<IList<MqttApplicationMessageDto>>> RetainedMessagesClearByHeader( MqttMessageHeaderFilter filter, RequestParameters parameters = default ) => ( Command( new BrokerRetainedMessagesClearByHeaderArguments( filter ), parameters ) ).AsMqttResult( delivery => ( delivery.GetPayload<BrokerRetainedMessagesClearByHeaderResponse>().Items ).EmptyIfNull() );

		/// <summary>
		/// Counts connected operators by listing all clients with default parameters and skipping
		/// those whose principal is marked as system. For example, five connected clients with two
		/// system principals give 3.
		/// </summary>
		public async Task<ulong> OperatorsConnectedCountGet()
		{
			// Unwrap extracts the client list from the MqttResult before counting.
			var clients = await ClientsList().Unwrap();

			return ( clients.Count( x => x.Principal.IsSystem.IsFalse() ) ).ToULong();
		}

		/// <summary>
		/// The reply is read as a BrokerClientsListResponse, the same payload shape as the plain
		/// client list.
		/// </summary>
		public Task<MqttResult<IList<MqttClientConnectionDto>>> ClientsGetByPrincipalNames( IList<string> arguments, RequestParameters parameters = default ) => ( Command( new BrokerClientsGetByPrincipalNamesArguments( arguments ), parameters ) ).AsMqttResult( delivery => ( delivery.GetPayload<BrokerClientsListResponse>().Items ).EmptyIfNull() );
	}
}
