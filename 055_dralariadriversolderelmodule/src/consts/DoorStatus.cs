namespace dralaria.driver.solderel.module.consts;

/// <summary>
/// Task codes for SetDoorStatusAsync. The numbers are sent over the wire, so they must not be
/// changed.
/// </summary>
public enum DoorStatus
{
    // If a door is unlocked from the controller then the grub room status will be open.
    Open = 1,
    // Lock status is visible in lock/unlock status.
    Lock = 2,
    // Unlock is visible in lock/unlock status.
    Unlock = 3,
    // Normal lock status is visible in lock/unlock status
    NormalLock = 4,
    // Held status is visible in door status. User can click on door status button to get door Held status
    Held = 5,
    // Forced status is visible in door status on Dashboard and Door Monitoring Live Events.
    Forced = 6,
}
