/*
 * Holds one status reply read from JSON, binding each property to the key named in its attribute.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

/// <summary>
/// ErrorCode, ErrorMsg and RebootRequired are nullable, so a missing key leaves them null rather
/// than 0.
/// </summary>
public record ResponseStatus(
    [property: JsonPropertyName("requestURL")] string RequestURL,
    [property: JsonPropertyName("statusCode")] int StatusCode,
    [property: JsonPropertyName("statusString")] string StatusString,
    [property: JsonPropertyName("subStatusCode")] string SubStatusCode,
    [property: JsonPropertyName("errorCode")] int? ErrorCode,
    [property: JsonPropertyName("errorMsg")] string? ErrorMsg,
    [property: JsonPropertyName("rebootRequired")] int? RebootRequired
);
