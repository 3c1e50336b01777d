/*
 * Base for API request bodies: the token serializes under the JSON name "token", and each subclass
 * supplies its endpoint path, which is left out of the JSON.
 */
using System.Text.Json.Serialization;
using dralaria.driver.ixdalin.module.api.requests.interfaces;

namespace dralaria.driver.ixdalin.module.api.requests;

public abstract record BaseRequest : IIxdalinBaseRequest
{
    [JsonIgnore]
    public abstract string Url { get; }

    public BaseRequest(string token)
    {
        Token = token;
    }

    [JsonPropertyName("token")]
    public string Token { get; private set; }

    /// <summary>
    /// Only way to replace the token after construction, because its setter is private.
    /// </summary>
    public void UpdateToken(string token) => Token = token;
}
