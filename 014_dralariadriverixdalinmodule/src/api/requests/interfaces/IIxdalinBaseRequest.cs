/*
 * Describes the shape of a request: a URL and a token that is replaced through UpdateToken.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.ixdalin.module.api.requests.interfaces;

public interface IIxdalinBaseRequest
{
    /// <summary>
    /// JsonIgnore keeps Url out of System.Text.Json output, while Token is still serialized.
    /// </summary>
    [JsonIgnore]
    string Url { get; }
    
    string Token { get; }

    void UpdateToken(string token);
}
