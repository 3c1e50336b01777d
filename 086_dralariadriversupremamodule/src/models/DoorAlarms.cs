namespace dralaria.driver.suprema.module.models;

/// <summary>
/// Bitfield for the alarms reported for a door.
/// </summary>
[Flags]
public enum DoorAlarms
{
    /// <summary>
    /// Values match the low bits selected by DOOR_STATUS_ALARM_MASK.
    /// </summary>
    None = 0,
    HeldOpen = 1,
    ForcedOpen = 2,
    Apb = 1 << 2
}
