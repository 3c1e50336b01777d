namespace dralaria.driver.solderel.module.consts;

/// <summary>
/// Actions applied to every door of a branch group at once.
/// </summary>
public enum DoorAction
{
    // Open all door in all connected controllers
    OpenAllDoor = 1,
    // Close all door in all connected controllers
    CloseAllDoor = 2,
    // Lock all door all in all connected controllers
    LockAllDoor = 3,
    // Disable all door in all connected controllers
    DisableAllDoor = 4,
}
