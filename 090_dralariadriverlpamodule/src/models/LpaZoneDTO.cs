/*
 * Zone object from zone list rows; Id and IsBusy arrive as strings and become integers, and
 * GetObjectId formats Id with ToZoneId.
 */
using System.Text.Json.Serialization;
using dralaria.driver.lpa.module.extensions;
using dralaria.driver.lpa.module.utils;

namespace dralaria.driver.lpa.module.models;

/// <summary>
/// 防区对象
/// </summary>
public record LpaZoneDTO : IGetLpaObject
{
    [JsonPropertyName("id")]
    [JsonConverter(typeof(StringToIntegerJsonConverter))]
    public int Id { get; set; }
    
    /// <summary>
    /// Kept as the raw integer, not a bool, so callers compare it against the server's values.
    /// </summary>
    [JsonPropertyName("isbusy")]
    [JsonConverter(typeof(StringToIntegerJsonConverter))]
    public int IsBusy { get; set; }
    
    [JsonPropertyName("name")]
    public string Name { get; set; } = string.Empty;
    
    /// <summary>
    /// The raw "member" text is kept as is; no splitting happens here.
    /// </summary>
    [JsonPropertyName("member")]
    public string Members { get; set; } = string.Empty;
    
    public string GetObjectId() => Id.ToZoneId();
}
