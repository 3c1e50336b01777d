/*
 * Describes the user part of a login response; the extended session reaches it through the "data_"
 * wrapper.
 */
using Newtonsoft.Json;
using System.Text.Json;

namespace dralaria.driver.rubezh_strazh_driver.module.models
{
    public class AuthUserInfo
    {
        [JsonProperty("data_", Required = Required.Always)]
        public AuthUser Data { get; set; } = new AuthUser();
    }
    public class AuthUser
    {
        [JsonProperty("login", Required = Required.Always)]
        public string Login { get; set; }
        [JsonProperty("role", Required = Required.Always)]
        public string Role { get; set; }
        /// <summary>
        /// Unlike login and role, exp may be absent, leaving Expires null; it is kept as an
        /// unparsed string.
        /// </summary>
        [JsonProperty("exp", Required = Required.Default)]
        public string Expires { get; set; }
    }
}
