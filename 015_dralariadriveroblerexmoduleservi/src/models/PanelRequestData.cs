namespace dralaria.driver.oblerex.module.services.api.models;

/// <summary>
/// Addresses a panel by its network address and its own address.
/// </summary>
public readonly record struct PanelRequestData(int NetworkAddress, int Address);
