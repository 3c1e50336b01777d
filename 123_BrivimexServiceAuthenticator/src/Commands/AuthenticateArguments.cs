/*
 * Carries the login request: user name, password and optional client endpoint, serialized under
 * the JSON keys shown.
 */
using System.Net;

using Newtonsoft.Json;


namespace Brivimex.Service.Authenticator.Commands {
    [Name("auth_authenticate")]
    public class AuthenticateArguments {

        #region Contructors

        /// <summary>
        /// Newtonsoft uses this public parameterless constructor when deserializing and then fills
        /// the properties.
        /// </summary>
        public AuthenticateArguments() {
        }

        public AuthenticateArguments(
            string name, string password, IPEndPoint endpoint = null
        ) {
            Name = name;
            Password = password;
            Endpoint = endpoint;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Sent as "login". JsonRequired makes deserialization throw when the key is missing or
        /// null.
        /// </summary>
        [JsonProperty(PropertyName = "login")]
        [JsonRequired]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }

        [JsonProperty(PropertyName = "endpoint")]
        public IPEndPoint Endpoint { get; set; }
        #endregion
    }
}
