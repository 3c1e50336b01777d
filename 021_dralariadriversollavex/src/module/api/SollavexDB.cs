namespace dralaria.driver.sollavex.module.api;

/// <summary>
/// Keyed by SollavexDeviceId, one row per device. States is stored as text.
/// </summary>
public record SollavexDB
{
    public string? SollavexDeviceId { get; set; }
    public string? States { get; set; }
}
