/*
 * These classes are the JSON payloads for broker events when a client connects, fails to connect
 * or disconnects, plus data objects for MQTT application messages, client connections and traffic
 * statistics. The connected and disconnected events carry a MqttClientConnectionDto for the
 * affected client. Every property maps to a snake_case JSON name. Members marked JsonRequired make
 * Newtonsoft deserialization fail when their key is absent. The connection and statistics objects
 * implement value equality, a hash built from the same members that Equals compares, and a typed
 * Clone that builds new lists and endpoints and calls Clone on nested objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Brivimex.Authentication;
using System.Json.Serialization.ISO8601;
using MQTTnet;
using MQTTnet.Formatter;
using MQTTnet.Protocol;
using NameValuePair = System.NameValuePair<string>;
using Newtonsoft.Json;

namespace Brivimex.Service.MqttBroker.Events
{
	/// <summary>
	/// The Name attribute binds this payload to the ClientConnected event constant, which in turn
	/// declares this type as its return.
	/// </summary>
	[Name(MqttBrokerAPI.Events.ClientConnected)]
	public class BrokerClientConnectedEvent
	{
		[JsonProperty(PropertyName="client"), JsonRequired]
		public Brivimex.Service.MqttBroker.Dto.MqttClientConnectionDto Client { get; set; }
	}

	/// <summary>
	/// Only the client name is required, because a failed attempt may have no endpoint or reason
	/// list to report.
	/// </summary>
	[Name(MqttBrokerAPI.Events.ClientConnectionFailed)]
	public class BrokerClientConnectionFailedEvent
	{
		[JsonProperty(PropertyName="name"), JsonRequired]
		public string Name { get; set; }

		[JsonProperty(PropertyName="endpoint")]
		public System.Net.IPEndPoint Endpoint { get; set; }

		[JsonProperty(PropertyName="reasons")]
		public System.StringCollection Reasons { get; set; }
	}

	[Name(MqttBrokerAPI.Events.ClientDisconnected)]
	public class BrokerClientDisconnectedEvent
	{
		[JsonProperty(PropertyName="client"), JsonRequired]
		public Brivimex.Service.MqttBroker.Dto.MqttClientConnectionDto Client { get; set; }

		/// <summary>
		/// This records how the session ended, alongside the snapshot of the client that ended.
		/// </summary>
		[JsonProperty(PropertyName="state"), JsonRequired]
		public MqttClientConnectionDisconnectType State { get; set; }
	}

}

namespace Brivimex.Service.MqttBroker.Dto
{
	/// <summary>
	/// This is the serializable form of an MQTTnet application message, converted both ways by the
	/// extension methods. The MQTT 5 fields are nullable, so a JSON document that leaves them out
	/// keeps them null.
	/// </summary>
	public class MqttApplicationMessageDto
	{
		[JsonProperty(PropertyName="topic")]
		public string Topic { get; set; }

		/// <summary>
		/// Newtonsoft writes byte arrays as base64 strings, so the payload travels as text in JSON.
		/// </summary>
		[JsonProperty(PropertyName="payload")]
		public byte[] Payload { get; set; }

		[JsonProperty(PropertyName="qos")]
		public MQTTnet.Protocol.MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }

		[JsonProperty(PropertyName="retained")]
		public bool Retained { get; set; }

		[JsonProperty(PropertyName="duplicate")]
		public bool Duplicate { get; set; }

		[JsonProperty(PropertyName="user_properties")]
		public System.Collections.Generic.List<System.NameValuePair<string>> UserProperties { get; set; }

		[JsonProperty(PropertyName="content_type")]
		public string ContentType { get; set; }

		[JsonProperty(PropertyName="response_topic")]
		public string ResponseTopic { get; set; }

		/// <summary>
		/// A null here is turned into the enum default when the object is converted back to an
		/// MQTTnet message.
		/// </summary>
		[JsonProperty(PropertyName="payload_format_indicator")]
		public MqttPayloadFormatIndicator? PayloadFormatIndicator { get; set; }

		[JsonProperty(PropertyName="message_expiry_interval")]
		public uint? MessageExpiryInterval { get; set; }

		[JsonProperty(PropertyName="topic_alias")]
		public ushort? TopicAlias { get; set; }

		[JsonProperty(PropertyName="correlation_data")]
		public byte[] CorrelationData { get; set; }

		[JsonProperty(PropertyName="subscription_identifiers")]
		public System.Collections.Generic.List<uint> SubscriptionIdentifiers { get; set; }
	}

	[Name("client_connection")]
	public class MqttClientConnectionDto : IEquatable<MqttClientConnectionDto>, ICloneable
	{
		[JsonProperty(PropertyName="id"), JsonRequired]
		public string ID { get; set; }

		[JsonProperty(PropertyName="principal"), JsonRequired]
		public Brivimex.Authentication.UserPrincipal Principal { get; set; }

		/// <summary>
		/// The converter writes the timestamp with millisecond precision. Equality uses
		/// DateTimeOffset ==, which compares UTC instants, so the same moment at different offsets
		/// counts as equal.
		/// </summary>
		[JsonProperty(PropertyName="connected_timestamp"), JsonRequired, JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
		public DateTimeOffset ConnectedTimestamp { get; set; }

		[JsonProperty(PropertyName="remote_endpoint")]
		public System.Net.IPEndPoint RemoteEndpoint { get; set; }

		[JsonProperty(PropertyName="protocol_version"), JsonRequired]
		public MQTTnet.Formatter.MqttProtocolVersion ProtocolVersion { get; set; }

		[JsonProperty(PropertyName="secure_connection"), JsonRequired]
		public bool IsSecureConnection { get; set; }

		[JsonProperty(PropertyName="user_properties")]
		public System.Collections.Generic.List<System.NameValuePair<string>> UserProperties { get; set; }

		[JsonProperty(PropertyName="subscriptions")]
		public System.Collections.Generic.List<string> Subscriptions { get; set; }

		/// <summary>
		/// A null argument returns false and the same reference returns true. Otherwise every
		/// member must match, including both lists.
		/// </summary>
		public bool Equals(MqttClientConnectionDto other)
		{
			if(other.IsNull()   ) return false ;
			if(ReferenceEquals(this, other) ) return true ;
			// object.Equals treats two nulls as equal, and IPEndPoint equality compares address
			// and port.
			return     ID == other.ID     && object.Equals(Principal, other.Principal)     && ConnectedTimestamp == other.ConnectedTimestamp     && object.Equals(RemoteEndpoint, other.RemoteEndpoint)     && ProtocolVersion == other.ProtocolVersion     && IsSecureConnection == other.IsSecureConnection     && System.Collections.Generic.EnumerableEqualityComparer.Equals(UserProperties, other.UserProperties)     && System.Collections.Generic.EnumerableEqualityComparer.Equals(Subscriptions, other.Subscriptions)     ;
		}

		public override bool Equals(object obj)
		{
			MqttClientConnectionDto val = obj as MqttClientConnectionDto;
			// The as cast yields null for any other type, so comparing with an unrelated object
			// returns false.
			return val != null && Equals(val);
		}

		public override int GetHashCode()
		{
			// The hash takes the members in the same order Equals compares them, so equal
			// connections produce equal hashes.
			return (int)HashCodeStable.Builder.		With(ID).		With(Principal).		With(ConnectedTimestamp).		With(RemoteEndpoint).		With(ProtocolVersion).		With(IsSecureConnection).		With(UserProperties).		With(Subscriptions)		;
		}

		public MqttClientConnectionDto Clone() {
			// Null members stay null. The endpoint is rebuilt from its address and port, each user
			// property pair is cloned, and the subscription list is copied into a new list of the
			// same strings.
			return new MqttClientConnectionDto {			ID = ID,			Principal = Principal?.Clone(),			ConnectedTimestamp = ConnectedTimestamp,			RemoteEndpoint = RemoteEndpoint.IsNotNull() ? new System.Net.IPEndPoint(RemoteEndpoint.Address, RemoteEndpoint.Port) : null,			ProtocolVersion = ProtocolVersion,			IsSecureConnection = IsSecureConnection,			UserProperties = UserProperties.IsNotNull() ? new System.Collections.Generic.List<System.NameValuePair<string>>(UserProperties.Select( pair => pair.Clone() )) : null,			Subscriptions = Subscriptions.IsNotNull() ? new System.Collections.Generic.List<string>(Subscriptions) : null,			};
		}
		/// <summary>
		/// The explicit interface member forwards to the typed Clone, so callers holding an
		/// ICloneable get the same copy.
		/// </summary>
		object ICloneable.Clone() { return Clone(); }
	}

	/// <summary>
	/// This holds a byte counter for one traffic direction: the running total as an int and the
	/// average rate as a double.
	/// </summary>
	public class MqttClientConnectionStatisticsBytesDto : IEquatable<MqttClientConnectionStatisticsBytesDto>, ICloneable
	{
		[JsonProperty(PropertyName="total")]
		public int Total { get; set; }

		[JsonProperty(PropertyName="average_per_second")]
		public double AveragePerSecond { get; set; }

		public bool Equals(MqttClientConnectionStatisticsBytesDto other)
		{
			if(other.IsNull()   ) return false ;
			if(ReferenceEquals(this, other) ) return true ;
			// The average is compared with exact double equality, so values that differ by
			// rounding do not match.
			return     Total == other.Total     && AveragePerSecond == other.AveragePerSecond     ;
		}

		public override bool Equals(object obj)
		{
			MqttClientConnectionStatisticsBytesDto val = obj as MqttClientConnectionStatisticsBytesDto;
			return val != null && Equals(val);
		}

		public override int GetHashCode()
		{
			return (int)HashCodeStable.Builder.		With(Total).		With(AveragePerSecond)		;
		}

		public MqttClientConnectionStatisticsBytesDto Clone() {
			return new MqttClientConnectionStatisticsBytesDto {			Total = Total,			AveragePerSecond = AveragePerSecond,			};
		}
		object ICloneable.Clone() { return Clone(); }
	}

	/// <summary>
	/// This pairs the message counters and the byte counters for one traffic direction.
	/// </summary>
	public class MqttClientConnectionStatisticsDirectionDto : IEquatable<MqttClientConnectionStatisticsDirectionDto>, ICloneable
	{
		[JsonProperty(PropertyName="messages")]
		public MqttClientConnectionStatisticsMessagesDto Messages { get; set; }

		[JsonProperty(PropertyName="bytes")]
		public MqttClientConnectionStatisticsBytesDto Bytes { get; set; }

		public bool Equals(MqttClientConnectionStatisticsDirectionDto other)
		{
			if(other.IsNull()   ) return false ;
			if(ReferenceEquals(this, other) ) return true ;
			// object.Equals lets two instances that both lack Messages or Bytes still compare as
			// equal.
			return     object.Equals(Messages, other.Messages)     && object.Equals(Bytes, other.Bytes)     ;
		}

		public override bool Equals(object obj)
		{
			MqttClientConnectionStatisticsDirectionDto val = obj as MqttClientConnectionStatisticsDirectionDto;
			return val != null && Equals(val);
		}

		public override int GetHashCode()
		{
			return (int)HashCodeStable.Builder.		With(Messages).		With(Bytes)		;
		}

		public MqttClientConnectionStatisticsDirectionDto Clone() {
			// The null-conditional calls keep a missing nested counter null in the copy instead of
			// throwing.
			return new MqttClientConnectionStatisticsDirectionDto {			Messages = Messages?.Clone(),			Bytes = Bytes?.Clone(),			};
		}
		object ICloneable.Clone() { return Clone(); }
	}

}
