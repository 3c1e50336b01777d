/*
 * Topic access rules for a group, holding a deny list and an allow list of MQTT topic filters. The
 * extensions turn a single topic or a set of topics into Allowed or Denied.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using Brivimex.Authentication;
using Brivimex.Bus.Mqtt;


namespace Brivimex.Service.Authenticator {
    public class GroupTopicRules {

        [JsonProperty(PropertyName = "allow")]
        public List<string> Allow { get; set; }

        [JsonProperty(PropertyName = "deny")]
        public List<string> Deny { get; set; }
    }

    public static partial class Xtensions {

        /// <summary>
        /// A deny match wins over everything. After that, a non-empty allow list admits only
        /// matching topics, and empty lists add no restriction. With Deny [x/y] and Allow [x/z],
        /// topic x/y is Denied, x/z is Allowed and q is Denied. With Allow empty, q is Allowed.
        /// </summary>
        public static AuthenticationResultType Check(
            this GroupTopicRules @this, string topic
        ) => (@this.IsNull() || topic.IsNullOrWhitespace()) ? AuthenticationResultType.Allowed : ((
            (!@this.Deny.IsNullOrEmpty() && !MqttTopic.HasMatches(topic, @this.Deny).IsFalse()) ||
            (!@this.Allow.IsNullOrEmpty() && !MqttTopic.HasMatches(topic, @this.Allow))
        ) ? AuthenticationResultType.Denied : AuthenticationResultType.Allowed);

        /// <summary>
        /// Same rules over a set of topics, each topic checked as above; a null or empty set passes.
        /// </summary>
        public static AuthenticationResultType Check(
            this GroupTopicRules @this, IEnumerable<string> topics
        ) => (@this.IsNull() || topics.IsNullOrEmpty()) ? AuthenticationResultType.Allowed : ((
            (!@this.Deny.IsNullOrEmpty() && !MqttTopic.HasMatches(topics, @this.Deny).IsFalse()) ||
            (!@this.Allow.IsNullOrEmpty() && !topics.All(topic => MqttTopic.HasMatches(topic, @this.Allow)))
        ) ? AuthenticationResultType.Denied : AuthenticationResultType.Allowed);
    }
}
