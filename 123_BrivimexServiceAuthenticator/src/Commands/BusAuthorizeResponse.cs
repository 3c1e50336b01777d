/*
 * Reply to auth_bus_authorize: a required result value and an optional collection of reason
 * strings, both mapped to JSON by Newtonsoft.Json.
 */
using Newtonsoft.Json;
using Brivimex.Authentication;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_bus_authorize")]
    public class BusAuthorizeResponse
    {
        [JsonProperty(PropertyName = "result"), JsonRequired]
        public AuthenticationResultType Result { get; set; }

        [JsonProperty(PropertyName = "reasons")]
        public StringCollection Reasons { get; set; }
    }
}
