/*
 * Builds the auth command for a device, which serializes with a fixed "set" of "auth" and the hash
 * nested under "auth".
 */
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.auth
{
    /// <summary>
    /// Auth set for device
    /// </summary>
    /// <param name="Auth">Auth</param>
    public record AuthSet(
        [property: JsonPropertyName("auth")] Auth Auth
    )
    {
        /// <summary>
        /// Set auth
        /// </summary>
        [JsonPropertyName("set")]
        public string Set => "auth";

        /// <summary>
        /// Hashes the salt followed by the password with MD5.
        /// </summary>
        internal static AuthSet GetAuth(string salt, string pass)
        {
            var md5 = MD5.Create();
            // ASCII encoding replaces non-ASCII characters before hashing.
            byte[] rawBytes = Encoding.ASCII.GetBytes(salt + pass);
            byte[] hashBytes = md5.ComputeHash(rawBytes);
            // Convert.ToHexString returns uppercase, so it is lowered, giving 32 lowercase hex
            // characters.
            return new AuthSet(new Auth(Convert.ToHexString(hashBytes).ToLower()));

        }
    }
}
