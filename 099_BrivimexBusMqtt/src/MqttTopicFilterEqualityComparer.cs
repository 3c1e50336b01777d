/*
 * Equality comparer that matches topic filters on both topic and QoS level, with shared static
 * instances. For example, "a/b" at QoS 0 and "a/b" at QoS 1 differ under Default but are equal
 * under ByTopic.
 */
using System.Collections.Generic;
using MQTTnet;
using MQTTnet.Packets;
using MQTTnet.Protocol;

namespace Brivimex.Bus.Mqtt;

public class MqttTopicFilterEqualityComparer : IEqualityComparer<MqttTopicFilter>
{
    public static readonly IEqualityComparer<MqttTopicFilter> Default = new MqttTopicFilterEqualityComparer();
    public static readonly IEqualityComparer<MqttTopicFilter> ByTopic = new MqttTopicFilterByTopicEqualityComparer();

    public bool Equals(MqttTopicFilter x, MqttTopicFilter y) =>
        ReferenceEquals(x, y) || (x?.Topic == y?.Topic && x?.QualityOfServiceLevel == y?.QualityOfServiceLevel);

    /// <summary>
    /// Hashes the pair, so the hash is consistent with Equals. A null obj throws.
    /// </summary>
    public int GetHashCode(MqttTopicFilter obj) => (obj.Topic, obj.QualityOfServiceLevel).GetHashCodeStable();
}
