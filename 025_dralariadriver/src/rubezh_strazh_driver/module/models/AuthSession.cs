/*
 * Models for login responses deserialised with Newtonsoft. Token and user are marked
 * Required.Always, so a response missing either makes deserialisation throw. The extended form
 * nests the user under a "data_" wrapper; the plain form holds login and role directly.
 * RubezhApiResult carries an operation outcome.
 */
using System.Text.Json.Nodes;
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh_driver.module.models
{
    public class AuthExtendedSession
    {
        [JsonProperty("token", Required = Required.Always)]
        public string Token { get; set; }
        [JsonProperty("user", Required = Required.Always)]
        public AuthUserInfo User { get; set; } = new AuthUserInfo();
    }

    public class AuthSession
    {
        [JsonProperty("token", Required = Required.Always)]
        public string Token { get; set; }
        [JsonProperty("user", Required = Required.Always)]
        public AuthUser User { get; set; } = new AuthUser();
    }
    /// <summary>
    /// Ok has a null message and Fail keeps the given one; default(RubezhApiResult) reads as a
    /// failure with a null message.
    /// </summary>
    public readonly record struct RubezhApiResult(bool Success, string ErrorMessage = null)
    {
        public static RubezhApiResult Ok() => new RubezhApiResult(true, null);
        public static RubezhApiResult Fail(string message) => new RubezhApiResult(false, message);
    }
}
