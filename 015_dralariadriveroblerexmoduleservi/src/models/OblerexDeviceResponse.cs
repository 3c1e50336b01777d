namespace dralaria.driver.oblerex.module.services.api.models;

/// <summary>
/// The answer to a device read (analogue value, damper status).
/// </summary>
public readonly record struct OblerexDeviceResponse(int Id, string Value);
