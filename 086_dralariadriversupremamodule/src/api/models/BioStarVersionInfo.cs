/*
 * Holds the version strings the BioStar server reports, one nullable string per key, and works out
 * which generation is present, preferring a non-blank BioStarX value over BioStar2.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

/// <summary>
/// Version information reported by the BioStar server.
/// </summary>
public sealed class BioStarVersionInfo
{
    [JsonPropertyName("biostar2")]
    public string? BioStar2 { get; set; }

    [JsonPropertyName("biostarx")]
    public string? BioStarX { get; set; }

    [JsonPropertyName("acb")]
    public string? Acb { get; set; }

    [JsonPropertyName("acf")]
    public string? Acf { get; set; }

    [JsonPropertyName("ta")]
    public string? Ta { get; set; }

    [JsonPropertyName("ve")]
    public string? Ve { get; set; }

    /// <summary>The BioStar X version when present, else the BioStar 2 one.</summary>
    public string? PrimaryVersion => string.IsNullOrWhiteSpace(BioStarX) ? BioStar2 : BioStarX;

    /// <summary>
    /// Whitespace counts as blank: biostarx " " with biostar2 "2.9" gives BioStar2, and both blank
    /// gives Unknown.
    /// </summary>
    public BioStarVersion DetectedVersion =>
        string.IsNullOrWhiteSpace(BioStarX) ? (string.IsNullOrWhiteSpace(BioStar2)
            ? BioStarVersion.Unknown : BioStarVersion.BioStar2)
            : BioStarVersion.BioStarX;
}
