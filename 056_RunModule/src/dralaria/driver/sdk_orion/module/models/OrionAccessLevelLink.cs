namespace dralaria.driver.sdk_orion.module.models;

/// <summary>
/// A link between a carpark level and an Orion access level within a specific device.
/// </summary>
public record OrionAccessLevelLink : OrionLink { }
