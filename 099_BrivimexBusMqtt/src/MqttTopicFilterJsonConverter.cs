/*
 * Json.NET converter that stores a topic filter as an object with a required "topic" and an
 * optional numeric "qos". QoS is written only when it is not AtMostOnce. On reading, a missing
 * "qos" becomes 0, which is AtMostOnce, so filters round-trip. For example, "a/#" at AtLeastOnce
 * writes {"topic":"a/#","qos":1}, while "a/#" at AtMostOnce writes {"topic":"a/#"}.
 */
using System;
using MQTTnet;
using MQTTnet.Packets;
using MQTTnet.Protocol;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Bus.Mqtt;

public class MqttTopicFilterJsonConverter : JsonConverter<MqttTopicFilter>
{
	public override MqttTopicFilter ReadJson(
		JsonReader reader, Type objectType, MqttTopicFilter existingValue, bool hasExistingValue, JsonSerializer serializer)
	{
		const string ElementNameTopic = "topic";
		const string ElementNameQOS = "qos";
		// Anything other than a JSON object, including null, is rejected before loading.
		if (reader.TokenType != JsonToken.StartObject) throw new JsonReaderException("cannot read " + typeof(MqttTopicFilter).FullName);
		var jObject = JObject.Load(reader);
		if (jObject.ContainsKey(ElementNameTopic).IsFalse()) throw new JsonReaderException("cannot read " + typeof(MqttTopicFilter).FullName);
		// The qos number is cast without a range check, so any integer is accepted.
		return new() { Topic = jObject[ElementNameTopic].Value<string>(), QualityOfServiceLevel = (MqttQualityOfServiceLevel)(jObject[ElementNameQOS]?.Value<int>() ?? 0) };
	}

	public override void WriteJson(JsonWriter writer, MqttTopicFilter value, JsonSerializer serializer)
	{
		const string ElementNameTopic = "topic";
		const string ElementNameQOS = "qos";
		var jObject = new JObject { [ElementNameTopic] = value.Topic };
		if (value.QualityOfServiceLevel != MqttQualityOfServiceLevel.AtMostOnce) jObject[ElementNameQOS] = (int)value.QualityOfServiceLevel;
		jObject.WriteTo(writer);
	}
}
