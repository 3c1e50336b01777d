/*
 * Payload of the authenticated event: the required name that signed in and, optionally, the
 * endpoint it came from.
 */
using System.Net;

using Newtonsoft.Json;


namespace Brivimex.Service.Authenticator.Events {
    [Name("authenticated")]
    public class AuthenticatedEvent {

        [JsonProperty(PropertyName = "name")]
        [JsonRequired]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "endpoint")]
        public IPEndPoint Endpoint { get; set; }
    }
}
