/*
 * String constants for driver commands: action names, the access modes they map to, door commands,
 * and the remote method names for locking and unlocking.
 */
namespace dralaria.driver.diss.module.consts;

internal static class DriverActions
{
    /// <summary>
    /// One declaration holds every constant; the last two use mixed case, unlike the others.
    /// </summary>
    internal const string
        SET_SECURE_ACCESS_MODE = "SET_SECURE_ACCESS_MODE",
        SET_LOCK_ACCESS_MODE = "SET_LOCK_ACCESS_MODE",
        SET_UNLOCK_ACCESS_MODE = "SET_UNLOCK_ACCESS_MODE",
        
        SECURE_MODE = "SECURE",
        LOCK_MODE = "LOCK",
        UNLOCK_MODE = "UNLOCK",
        
        UNLOCK_DOOR_ONCE = "UNLOCK_DOOR_ONCE",
        LOCK_DOOR = "LOCK_DOOR",
        
        UNLOCK_METHOD = "UnlockDoor",
        LOCK_METHOD = "LockDoor";
}
