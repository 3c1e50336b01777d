using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.UserService;

/// <summary>
///     Represents the response payload, from a SetUser endpoint call, containing the user token/s
/// </summary>
public record SetUserResponse
{
    /// <summary>
    /// Starts empty so a response without a "Token" field still yields a list rather than null.
    /// </summary>
    private List<string> _tokens;


    /// <summary>
    ///     Default constructor
    /// </summary>
    public SetUserResponse()
    {
        _tokens = new();
    }



    /// <summary>The token(s) associated with the user(s)</summary>
    [JsonPropertyName("Token")]
    public List<string> Tokens { get => _tokens; set => _tokens = value; }
}
