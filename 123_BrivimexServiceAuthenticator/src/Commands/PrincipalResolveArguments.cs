/*
 * Arguments for auth_principal_resolve carrying one name, which is not marked JsonRequired.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_principal_resolve")]
    public class PrincipalResolveArguments
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
