/*
 * Equality comparer that matches MQTT topic filters on topic alone and ignores QoS. Two null
 * filters are equal. GetHashCode throws on a null filter, and a null topic hashes to 0.
 */
using System.Collections.Generic;
using MQTTnet;
using MQTTnet.Packets;
using MQTTnet.Protocol;

namespace Brivimex.Bus.Mqtt;

public class MqttTopicFilterByTopicEqualityComparer : IEqualityComparer<MqttTopicFilter>
{
	public bool Equals(MqttTopicFilter x, MqttTopicFilter y) =>
		ReferenceEquals(x, y) || x?.Topic == y?.Topic;

	public int GetHashCode(MqttTopicFilter obj)
	{
		var topic = obj.Topic;
		return topic == null ? 0 : topic.GetHashCodeStable();
	}
}
