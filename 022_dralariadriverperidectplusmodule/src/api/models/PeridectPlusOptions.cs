using System;


namespace dralaria.driver.peridect_plus.module.api.models;

/// <summary> Driver specifikus konfiguráció. </summary>
public record PeridectPlusOptions
{
    /// <summary> Ezen időn belül kell elérnie a cél-eszköznek. </summary>
    public TimeSpan DiscoveryTimeout { get; init; } = TimeSpan.FromSeconds(10);

    /// <summary> Frissítési intervallum. </summary>
    public int StatePollingInterval { get; init; } = 1000;

    /// <summary> Ha engedélyezve, akkor minden http rest hívást logolni fog. (Ilyenkor kérés-válasz egyedenként egy-egy logolásra szerepel.) </summary>
    public bool ExtendedLog { get; init; }
}
