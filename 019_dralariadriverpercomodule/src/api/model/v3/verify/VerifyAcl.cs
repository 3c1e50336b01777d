/*
 * Maps one JSON object with snake_case keys onto properties; a missing "exdev" key leaves 0, while
 * missing nullable fields stay null.
 */
#nullable enable
namespace dralaria.driver.perco.module.api.model.v3.verify;

using System.Text.Json.Serialization;

public record struct VerifyAcl
{
    /// <summary>
    /// A JSON null here fails deserialization, because int is not nullable.
    /// </summary>
    [JsonPropertyName("exdev")]
    public int Exdev { get; set; }

    [JsonPropertyName("dir")]
    public int? Dir { get; set; }

    [JsonPropertyName("acm")]
    public string? Acm { get; set; }

    [JsonPropertyName("user_type")]
    public string? UserType { get; set; }

    [JsonPropertyName("request")]
    public string? Request { get; set; }

    [JsonPropertyName("time_violation")]
    public bool? TimeViolation { get; set; }

    [JsonPropertyName("place_violation")]
    public bool? PlaceViolation { get; set; }
}
