namespace dralaria.driver.oblerex.module.services.api.models;

/// <summary>
/// A device as the supervisor lists it: its place in the tree, its current value and the commands
/// and requests it takes.
/// </summary>
public readonly record struct OblerexDeviceAdvancedResponse(
    int Id,
    string Name,
    int NetworkAddress,
    int PanelAddress,
    int LayerAddress,
    int Address,
    string Value,
    bool IsSendOutputActivation,
    bool IsSendOutputPassivation,
    bool IsSendDamperInfoRequest,
    bool IsSendAnalogueValueRequest);
