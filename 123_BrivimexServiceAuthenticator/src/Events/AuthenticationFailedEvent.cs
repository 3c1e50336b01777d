/*
 * Payload of the authentication_failed event: the required name, the optional client endpoint and
 * any reasons the attempt was refused.
 */
using System.Net;

using Newtonsoft.Json;


namespace Brivimex.Service.Authenticator.Events {
    [Name("authentication_failed")]
    public class AuthenticationFailedEvent {

        [JsonProperty(PropertyName = "name")]
        [JsonRequired]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "endpoint")]
        public IPEndPoint Endpoint { get; set; }

        [JsonProperty(PropertyName = "reasons")]
        public StringCollection Reasons { get; set; }
    }
}
