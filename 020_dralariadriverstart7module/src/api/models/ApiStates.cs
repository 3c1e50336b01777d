namespace dralaria.driver.start7.module.api.models;

/// <summary>
/// The states a packet of the controller reports, one per device.
/// </summary>
public record class ApiStates(List<(DeviceAddress Address, string State)> States);
