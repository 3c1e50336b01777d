/*
 * Request and response shapes for login, sessions, counts, access confirmations and access
 * requests. With Newtonsoft, a Required.Always key that is missing or null makes deserialization
 * throw. Required.Default keys may be absent, and the property then keeps its initial value.
 */
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh.api;

public class RubezhCount
{
    [JsonProperty("count", Required = Required.Always)]
    public int Count { get; set; }
}

public class Auth
{
    [JsonProperty("login", Required = Required.Always)]
    public string Login { get; set; }

    [JsonProperty("password", Required = Required.Always)]
    public string Password { get; set; }
}

public class AuthUser
{
    [JsonProperty("login", Required = Required.Always)]
    public string? Login { get; set; }

    [JsonProperty("role", Required = Required.Always)]
    public string? Role { get; set; }

    /// <summary>
    /// The expiry is optional and kept as the raw string; it is not parsed into a date.
    /// </summary>
    [JsonProperty("exp", Required = Required.Default)]
    public string? Expires { get; set; }
}

public class AuthSession
{
    [JsonProperty("token", Required = Required.Always)]
    public string? Token { get; set; }

    [JsonProperty("user", Required = Required.Always)]
    public AuthUser User { get; set; } = new();

}

/// <summary>
/// Puts the user under the key "data_", one level deeper than AuthSession.User. AuthExtendedSession
/// reads its user through this wrapper.
/// </summary>
public class AuthUserInfo
{
    [JsonProperty("data_", Required = Required.Always)]
    public AuthUser Data { get; set; } = new();

}

public class AuthExtendedSession
{
    [JsonProperty("token", Required = Required.Always)]
    public string? Token { get; set; }

    [JsonProperty("user", Required = Required.Always)]
    public AuthUserInfo User { get; set; } = new();

}

public class Confirmation
{
    [JsonProperty("request_uuid", Required = Required.Always)]
    public string? RequestUuid { get; set; }

    [JsonProperty("resolution", Required = Required.Always)]
    public string? Resolution { get; set; }

}

public class RequestAccess
{
    [JsonProperty("access_point_uuid", Required = Required.Always)]
    public string AccessPointUuid { get; set; }

    [JsonProperty("user_uuid", Required = Required.Always)]
    public string UserUuid { get; set; }

    [JsonProperty("from_side", Required = Required.Always)]
    public string FromSide { get; set; }

    /// <summary>
    /// When serializing, CardCode is left out while it is null. For a string, the default value
    /// that DefaultValueHandling.Ignore skips is also null.
    /// </summary>
    [JsonProperty("card_code", Required = Required.Default, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public string? CardCode { get; set; }

    /// <summary>
    /// An int with no default handling, so it is always written, even when it is 0. A missing key
    /// throws on read.
    /// </summary>
    [JsonProperty("privilege", Required = Required.Always)]
    public int Privilege { get; set; }

}
