/*
 * Token reply that keeps the JSON time strings raw and parses them into DateTime only when read.
 */
using System.Globalization;
using System.Text.Json.Serialization;

namespace dralaria.driver.diss.module.models.repsonses;

public record GetTokenResponse(
    [property: JsonPropertyName("accessTime")]
    string AccessTimeRaw,
    [property: JsonPropertyName("accessToken")]
    string AccessToken,
    [property: JsonPropertyName("expiredTime")]
    string ExpiredTimeRaw)
{
    /// <summary>
    /// A value not in this exact form makes the getter throw FormatException.
    /// </summary>
    private const string _dateFormat = "yyyy-MM-dd HH:mm:ss";
    [JsonIgnore]
    public DateTime AccessTime => DateTime.ParseExact(AccessTimeRaw, _dateFormat, CultureInfo.InvariantCulture);
    [JsonIgnore]
    public DateTime ExpiredTime => DateTime.ParseExact(ExpiredTimeRaw, _dateFormat, CultureInfo.InvariantCulture);
}
