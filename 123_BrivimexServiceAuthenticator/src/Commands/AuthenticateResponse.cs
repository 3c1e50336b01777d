/*
 * Reply to an authentication request: a required result, the resolved principal and any reasons,
 * under the JSON keys shown.
 */
using Newtonsoft.Json;

using Brivimex.Authentication;


namespace Brivimex.Service.Authenticator.Commands {
    [Name("auth_authenticate")]
    public class AuthenticateResponse {

        #region Properties

        [JsonProperty(PropertyName = "result")]
        [JsonRequired]
        public AuthenticationResultType Result { get; set; }

        [JsonProperty(PropertyName = "principal")]
        public UserPrincipal Principal { get; set; }

        /// <summary>
        /// Optional, unlike Result, so an absent key leaves it null.
        /// </summary>
        [JsonProperty(PropertyName = "reasons")]
        public StringCollection Reasons { get; set; }
        #endregion
    }
}
