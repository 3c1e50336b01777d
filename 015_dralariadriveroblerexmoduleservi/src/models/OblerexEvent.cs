namespace dralaria.driver.oblerex.module.services.api.models;

/// <summary>
/// An event message from the supervisor's web socket.
/// </summary>
public readonly record struct OblerexEvent(
    int NetworkAddress,
    int PanelAddress,
    int LayerAddress,
    int DeviceAddress,
    string Caption,
    string EventTime,
    string MapName,
    string LocationText);
