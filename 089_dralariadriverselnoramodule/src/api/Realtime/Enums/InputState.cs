namespace dralaria.driver.selnora.module.api.Realtime.Enums;

/// <summary>
/// Input state
/// </summary>
public enum InputState
{
    Off,

    On,

    Short,

    NotConnected,

    /// <summary>
    /// NotDefined is pinned at 255, so new states added before it stay below that value.
    /// </summary>
    NotDefined = 255
}
