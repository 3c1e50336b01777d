/*
 * Payload of the bus_authorized event: the required name and the topic sets granted for
 * subscribing and publishing. Each topic is held once, because the sets drop duplicates.
 */
using System.Collections.Generic;

using Newtonsoft.Json;


namespace Brivimex.Service.Authenticator.Events {
    [Name("bus_authorized")]
    public class BusAuthorizedEvent {

        [JsonProperty(PropertyName = "name")]
        [JsonRequired]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "topics_subscribe")]
        public HashSet<string> TopicsSubscribe { get; set; }

        [JsonProperty(PropertyName = "topics_publish")]
        public HashSet<string> TopicsPublish { get; set; }
    }
}
