/*
 * These extension methods convert between the serializable message object and MQTTnet's
 * MqttApplicationMessage, copying the topic, payload, QoS, flags, user properties and MQTT 5
 * fields in each direction. Converting to a message turns missing optional values into defaults.
 * Converting back always produces a payload array, so a null payload becomes an empty array after
 * a round trip.
 */
using System.Buffers;
using System.Linq;
using MQTTnet;
using NameValuePair = System.NameValuePair<string>;

namespace Brivimex.Service.MqttBroker
{
	public static class Xtensions
	{
		public static MqttApplicationMessage ToApplicationMessage( this Dto.MqttApplicationMessageDto @this )
		{
			// A null payload becomes a default ReadOnlySequence, which is empty. User properties
			// are rebuilt as MQTTnet pairs, and a null list stays null.
			var message = new MqttApplicationMessage
			{
				Topic = @this.Topic,
				Payload = @this.Payload.IsNotNull() ? new ReadOnlySequence<byte>( @this.Payload ) : default,
				QualityOfServiceLevel = @this.QualityOfServiceLevel,
				Retain = @this.Retained,
				Dup = @this.Duplicate,

				UserProperties = @this.UserProperties?
					.Select( x => new MQTTnet.Packets.MqttUserProperty( x.Name, x.Value ) )
					.ToList()
			};

			message.ContentType                = @this.ContentType;
			message.ResponseTopic              = @this.ResponseTopic;
			// GetValueOrDefault replaces an absent value with zero or the enum default, so for
			// example a missing expiry interval is set as 0.
			message.PayloadFormatIndicator     = @this.PayloadFormatIndicator.GetValueOrDefault();
			message.MessageExpiryInterval      = @this.MessageExpiryInterval.GetValueOrDefault();
			message.TopicAlias                 = @this.TopicAlias.GetValueOrDefault();
			message.CorrelationData            = @this.CorrelationData;
			message.SubscriptionIdentifiers    = @this.SubscriptionIdentifiers;

			return message;
		}

		public static Dto.MqttApplicationMessageDto ToDto( this MqttApplicationMessage @this )
		{
			var message = new Dto.MqttApplicationMessageDto
			{
				Topic = @this.Topic,
				Payload = @this.Payload.ToArray(),
				QualityOfServiceLevel = @this.QualityOfServiceLevel,
				Retained = @this.Retain,
				Duplicate = @this.Dup,

				UserProperties = @this.UserProperties?
					.Select( x => System.NameValuePair.Create( x.Name, x.Value ) )
					.ToList(),
			};

			message.ContentType                = @this.ContentType;
			message.ResponseTopic              = @this.ResponseTopic;
			message.PayloadFormatIndicator     = @this.PayloadFormatIndicator;
			message.MessageExpiryInterval      = @this.MessageExpiryInterval;
			message.TopicAlias                 = @this.TopicAlias;
			message.CorrelationData            = @this.CorrelationData;
			message.SubscriptionIdentifiers    = @this.SubscriptionIdentifiers;

			return message;
		}

	}
}
