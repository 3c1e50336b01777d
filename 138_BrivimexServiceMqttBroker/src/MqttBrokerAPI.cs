/*
 * This class describes the broker's API for the endpoint framework. It gives the endpoint name and
 * base signature, localized title and description resources, and string constants for each command
 * and event. Attributes on each command constant name the argument type and the return type, and
 * each event constant names its payload type. Those payload and argument classes carry Name
 * attributes that point back to the same constants. Renaming a constant value therefore changes
 * the wire name that both sides use.
 */
using Brivimex.API;
using Brivimex.Authentication;
using System.Json.Serialization.ISO8601;
using MQTTnet;
using MQTTnet.Formatter;
using MQTTnet.Protocol;
using NameValuePair = System.NameValuePair<string>;
using Newtonsoft.Json;
using Brivimex.Bus.Mqtt;

namespace Brivimex.Service.MqttBroker
{
	/// <summary>
	/// Class that defines API endpoints names and signatures
	/// </summary>
	[ApiEndpoint(MqttBrokerAPI.Name, MqttBrokerAPI.SignatureBase)]
	[MqttBrokerAPI.TitleAttribute, MqttBrokerAPI.DescriptionAttribute]
	public abstract class MqttBrokerAPI
	{
		/// <summary>
		/// The class is abstract with a protected constructor, so it is never instantiated and only
		/// serves as a container for constants and attributes.
		/// </summary>
		protected MqttBrokerAPI() { }

		/// <summary>
		/// The ApiEndpoint attribute on the class uses this identifier together with SignatureBase.
		/// </summary>
		public const string Name = "mqtt_broker";

		public const string SignatureBase = "/sys/broker";

		/// <summary>
		/// This is built from the base path string through a conversion from string to
		/// EndpointSignature.
		/// </summary>
		public static readonly EndpointSignature Signature = SignatureBase;

		public class TitleAttribute : TitleLocalizedAttribute
		{
			/// <summary>
			/// The attribute points at the generated MqttBrokerAPITitle resource class;
			/// DescriptionAttribute below does the same with the description resources.
			/// </summary>
			public TitleAttribute() : base(typeof(Resources.MqttBrokerAPITitle)) { }
		}

		public class DescriptionAttribute : DescriptionLocalizedAttribute
		{
			public DescriptionAttribute() : base(typeof(Resources.MqttBrokerAPIDescription)) { }
		}

		#region Commands

		/// <summary>
		/// Each constant is a command name. ClientsList and RetainedMessageTopicsList declare no
		/// ApiArgument, while the other commands name their argument type and response type.
		/// </summary>
		[ApiCommands]
		public abstract class Commands
		{
			protected Commands() { }

			[ApiReturn(typeof(Brivimex.Service.MqttBroker.Commands.BrokerClientsListResponse)), Title, Description]
			public const string ClientsList = "broker_clients_list";

			[ApiArgument(typeof(Brivimex.Service.MqttBroker.Commands.BrokerClientsDisconnectArguments), false), ApiReturn(typeof(Brivimex.Service.MqttBroker.Commands.BrokerClientsDisconnectResponse)), Title, Description]
			public const string ClientsDisconnect = "broker_clients_disconnect";


			[ApiReturn(typeof(Brivimex.Service.MqttBroker.Commands.BrokerRetainedMessageTopicsListResponse)), Title, Description]
			public const string RetainedMessageTopicsList = "broker_retained_message_topics_list";

			[ApiArgument(typeof(Brivimex.Service.MqttBroker.Commands.BrokerRetainedMessagesGetArguments), false), ApiReturn(typeof(Brivimex.Service.MqttBroker.Commands.BrokerRetainedMessagesGetResponse)), Title, Description]
			public const string RetainedMessagesGet = "broker_retained_messages_get";

			[ApiArgument(typeof(Brivimex.Service.MqttBroker.Commands.BrokerRetainedMessagesGetByHeaderArguments), false), ApiReturn(typeof(Brivimex.Service.MqttBroker.Commands.BrokerRetainedMessagesGetByHeaderResponse)), Title, Description]
			public const string RetainedMessagesGetByHeader = "broker_retained_messages_get_by_header";

			[ApiArgument(typeof(Brivimex.Service.MqttBroker.Commands.BrokerRetainedMessagesClearArguments), false), ApiReturn(typeof(Brivimex.Service.MqttBroker.Commands.BrokerRetainedMessagesClearResponse)), Title, Description]
			public const string RetainedMessagesClear = "broker_retained_messages_clear";

			[ApiArgument(typeof(Brivimex.Service.MqttBroker.Commands.BrokerRetainedMessagesClearByHeaderArguments), false), ApiReturn(typeof(Brivimex.Service.MqttBroker.Commands.BrokerRetainedMessagesClearByHeaderResponse)), Title, Description]
			public const string RetainedMessagesClearByHeader = "broker_retained_messages_clear_by_header";

			/// <summary>
			/// The argument type here lives in the service namespace rather than in the Commands
			/// namespace, and its own Name attribute refers back to this constant.
			/// </summary>
			[ApiArgument(typeof(BrokerClientsGetByPrincipalNamesArguments), false), ApiReturn(typeof(Brivimex.Service.MqttBroker.Commands.BrokerClientsGetByPrincipalNamesResponse)), Title, Description]
			public const string ClientsGetByPrincipalNames = "broker_clients_get_by_principal_names";
		}

		#endregion

		#region Events

		/// <summary>
		/// Each event constant names, through ApiReturn, the payload class in the Events namespace
		/// that is published under it.
		/// </summary>
		[ApiEvents]
		public abstract class Events
		{
			protected Events() { }

			[ApiReturn(typeof(Brivimex.Service.MqttBroker.Events.BrokerClientConnectedEvent)), Title, Description]
			public const string ClientConnected = "broker_client_connected";

			[ApiReturn(typeof(Brivimex.Service.MqttBroker.Events.BrokerClientConnectionFailedEvent)), Title, Description]
			public const string ClientConnectionFailed = "broker_client_connection_failed";

			[ApiReturn(typeof(Brivimex.Service.MqttBroker.Events.BrokerClientDisconnectedEvent)), Title, Description]
			public const string ClientDisconnected = "broker_client_disconnected";
		}

		#endregion
	}
}
