/*
 * A queue's runtime counters and the optional signature of its consumer, with value equality.
 */
using System;
using System.Runtime.InteropServices;

using Newtonsoft.Json;


namespace Brivimex.Service.MqttQueue {

    [Name("state")]
    [StructLayout(LayoutKind.Auto)]
    public struct MqttQueueState : System.IEquatable<MqttQueueState> {

        [JsonProperty(PropertyName = "index_top", Required = Required.Always)]
        public ulong IndexTop { get; set; }

        [JsonProperty(PropertyName = "queue_length", Required = Required.Always)]
        public ulong QueueLength { get; set; }

        [JsonProperty(PropertyName = "physical_size", Required = Required.Always)]
        public ulong PhysicalSize { get; set; }

        [JsonProperty(PropertyName = "consumer_signature")]
        public EndpointSignature? ConsumerSignature { get; set; }


        /// <summary>
        /// Two states are equal only if all four fields match, and two missing consumer signatures
        /// count as equal.
        /// </summary>
        public bool Equals(MqttQueueState other) => (IndexTop == other.IndexTop && QueueLength == other.QueueLength && PhysicalSize == other.PhysicalSize && Nullable.Equals(ConsumerSignature, other.ConsumerSignature));

        public override bool Equals(object obj) => ((obj is MqttQueueState other) ? Equals(other) : false);

        public static bool operator == (MqttQueueState lhs, MqttQueueState rhs) => lhs.Equals(rhs);

        public static bool operator != (MqttQueueState lhs, MqttQueueState rhs) => (lhs.Equals(rhs)).IsFalse();

        /// <summary>
        /// Leaves PhysicalSize out of the hash, yet equal states still get equal hashes, because
        /// Equals checks every field hashed here.
        /// </summary>
        public override int GetHashCode() => (IndexTop, QueueLength, ConsumerSignature).GetHashCodeStable();
    }
}
