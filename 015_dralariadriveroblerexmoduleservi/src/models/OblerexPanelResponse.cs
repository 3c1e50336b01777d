namespace dralaria.driver.oblerex.module.services.api.models;

/// <summary>
/// A panel as the supervisor lists it, with its network and the panel-wide commands it takes.
/// </summary>
public readonly record struct OblerexPanelResponse(
    int NetworkAddress,
    string NetworkName,
    int Address,
    string Name,
    bool IsSendReset,
    bool IsSendAlarm,
    bool IsSendSilenceAlarm,
    bool IsSendSilenceBuzzer,
    bool IsSendEvacuation);
