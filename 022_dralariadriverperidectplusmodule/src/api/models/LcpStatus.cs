namespace dralaria.driver.peridect_plus.module.api.models;

/// <summary>
/// Status flags of the LCP
/// </summary>
public record struct LcpStatus(bool PowerUp, bool Inactive, bool IsSlave);
