namespace dralaria.driver.suprema.module.models;

/// <summary>
/// Operational mode of a door reported via the status endpoint.
/// </summary>
[Flags]
public enum DoorStatus
{
    /// <summary>
    /// Mode flags at bits 6 to 11, clear of the alarm bits 0 to 2 and the opened and unlocked bits
    /// 4 and 5.
    /// </summary>
    Normal = 0,
    ScheduleLocked = 1 << 6,
    ScheduleUnlocked = 1 << 7,
    EmergencyLocked = 1 << 8,
    EmergencyUnlocked = 1 << 9,
    OperatorLocked = 1 << 10,
    OperatorUnlocked = 1 << 11
}
