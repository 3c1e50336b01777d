namespace dralaria.driver.sdk_orion.module.models;

/// <summary>
/// A link between a carpark person and an Orion person within a specific device.
/// </summary>
public record OrionPersonLink : OrionLink { }
