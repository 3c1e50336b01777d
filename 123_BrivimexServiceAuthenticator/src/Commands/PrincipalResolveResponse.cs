/*
 * Reply to auth_principal_resolve: a required result, plus a UserPrincipal and a list of reasons
 * that are not required and may be absent from the JSON.
 */
using Newtonsoft.Json;
using Brivimex.Authentication;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_principal_resolve")]
    public class PrincipalResolveResponse
    {
        [JsonProperty(PropertyName = "result"), JsonRequired]
        public AuthenticationResultType Result { get; set; }

        [JsonProperty(PropertyName = "principal")]
        public UserPrincipal Principal { get; set; }

        [JsonProperty(PropertyName = "reasons")]
        public StringCollection Reasons { get; set; }
    }
}
