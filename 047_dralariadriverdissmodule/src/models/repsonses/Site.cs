using System.Text.Json.Serialization;

namespace dralaria.driver.diss.module.models.repsonses;

/// <summary>
/// Represents a site reply element from DISS API response.
/// </summary>
/// <param name="SiteName">The name of the site as configured in the DISS system</param>
/// <param name="Buildings">The buildings configured for the site</param>
public record Site(string SiteName, IReadOnlyList<Building> Buildings)
{
    /// <summary>
    /// The name of the site as configured in the DISS system
    /// </summary>
    [JsonPropertyName("site_name")]
    public string SiteName { get; init; } = SiteName;

    /// <summary>
    /// The buildings configured for the site
    /// </summary>
    [JsonPropertyName("buildings")]
    public IReadOnlyList<Building> Buildings { get; init; } = Buildings;
}
