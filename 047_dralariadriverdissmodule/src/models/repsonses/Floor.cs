using System.Text.Json.Serialization;

namespace dralaria.driver.diss.module.models.repsonses;

/// <summary>
/// Represents a floor reply element from DISS API response.
/// </summary>
/// <param name="FloorName">The name of the floor as configured in the DISS system</param>
/// <param name="Units">The units (zones) configured for the floor</param>
/// <param name="SecuredUnits">The units sent to the DISS system (actively secured)</param> 
/// <param name="Alarmpoints">An array that contains alarm points for the selected floor</param>
public record Floor(string FloorName, IReadOnlyList<string> Units,IReadOnlyList<string> SecuredUnits, IReadOnlyList<string> Alarmpoints)
{
    /// <summary>
    /// Redeclaring each positional property lets the attribute map its snake_case JSON name. The
    /// constructor parameter still binds to it because the names match.
    /// </summary>
    [JsonPropertyName("floor_name")]
    public string FloorName { get; init; } = FloorName;

    [JsonPropertyName("units")]
    public IReadOnlyList<string> Units { get; init; } = Units;

    /// <summary>
    /// A missing key arrives as null rather than an empty list, so check before counting secured
    /// units.
    /// </summary>
    [JsonPropertyName("secured_units")]
    public IReadOnlyList<string> SecuredUnits { get; init; } = SecuredUnits; 

    [JsonPropertyName("alarmpoints")]
    public IReadOnlyList<string> Alarmpoints { get; init; } = Alarmpoints;
}
