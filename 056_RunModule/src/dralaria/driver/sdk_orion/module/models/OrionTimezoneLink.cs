namespace dralaria.driver.sdk_orion.module.models;

/// <summary>
/// A link between a carpark timezone and an Orion timezone within a specific device.
/// </summary>
public record OrionTimezoneLink : OrionLink { }
