/*
 * Payload of the bus_authorization_denied event: the required name, the topic sets it asked to
 * subscribe and publish to, and the reasons for refusal. The sets hold each topic once, so
 * duplicates in the JSON collapse.
 */
using System.Collections.Generic;

using Newtonsoft.Json;


namespace Brivimex.Service.Authenticator.Events {
    [Name("bus_authorization_denied")]
    public class BusAuthorizationDeniedEvent {

        [JsonProperty(PropertyName = "name")]
        [JsonRequired]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "topics_subscribe")]
        public HashSet<string> TopicsSubscribe { get; set; }

        [JsonProperty(PropertyName = "topics_publish")]
        public HashSet<string> TopicsPublish { get; set; }

        [JsonProperty(PropertyName = "reasons")]
        public StringCollection Reasons { get; set; }
    }
}
