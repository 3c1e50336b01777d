namespace dralaria.driver.selnora.module.api.Realtime.Enums;

/// <summary>
/// Door physical position state
/// </summary>
public enum DoorState
{
    /// <summary>
    /// Zero is Unknown, so a field that was never set reads as an unknown door position.
    /// </summary>
    Unknown,

    Closed,

    Open,

    Held_Open,

    Forced_Open
}
