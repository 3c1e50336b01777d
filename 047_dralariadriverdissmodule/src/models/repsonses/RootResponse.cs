using System.Text.Json.Serialization;

namespace dralaria.driver.diss.module.models.repsonses;

/// <summary>
/// Represents the root element of the response
/// </summary>
public record RootResponse(int AccessId, int Result, string ErrorMsg, IReadOnlyList<Site> Sites)
{
    /// <summary>
    /// The access id of the API connector
    /// </summary>
    [JsonPropertyName("access_id")]
    public int AccessId { get; init; } = AccessId;

    /// <summary>
    /// Error code. If an error occurred present in error_msg. 0 means Ok.
    /// </summary>
    [JsonPropertyName("result")]
    public int Result { get; init; } = Result;

    /// <summary>
    /// A human readable error
    /// </summary>
    [JsonPropertyName("error_msg")]
    public string ErrorMsg { get; init; } = ErrorMsg;
    
    /// <summary>
    /// A list of “sites” configured by ( component configured by ) the  Diss API user
    /// </summary>
    [JsonPropertyName("sites")]
    public IReadOnlyList<Site> Sites { get; init; } = Sites;
}
