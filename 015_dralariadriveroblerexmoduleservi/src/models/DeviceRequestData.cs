namespace dralaria.driver.oblerex.module.services.api.models;

/// <summary>
/// Addresses a device by its supervisor identifier; Focus also names the display to show it on.
/// </summary>
public readonly record struct DeviceRequestData(int Id, int DisplayId = 0);
