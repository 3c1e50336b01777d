/*
 * Carries the request for the auth_bus_authorize command: a required name plus sets of topics to
 * subscribe and publish, mapped by Newtonsoft.Json to snake_case keys.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_bus_authorize")]
    public class BusAuthorizeArguments
    {
        public BusAuthorizeArguments() { }

        public BusAuthorizeArguments(
            string name,
            IEnumerable<string> subscribeTopics,
            IEnumerable<string> publishTopics)
        {
            Name = name;
            // A null topic list becomes an empty set, and duplicate topics collapse to one entry
            // because HashSet keeps each string once.
            TopicsSubscribe = new HashSet<string>(subscribeTopics ?? Enumerable.Empty<string>());
            TopicsPublish = new HashSet<string>(publishTopics ?? Enumerable.Empty<string>());
        }

        [JsonProperty(PropertyName = "name"), JsonRequired]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "topics_subscribe")]
        public HashSet<string> TopicsSubscribe { get; set; }

        [JsonProperty(PropertyName = "topics_publish")]
        public HashSet<string> TopicsPublish { get; set; }
    }
}
