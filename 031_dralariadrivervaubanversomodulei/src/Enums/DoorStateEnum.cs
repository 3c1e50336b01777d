/*
 * Door states. A value that is never set defaults to LINK_LOST, not UNKNOWN or EMPTY_STARTUP.
 */
namespace dralaria.driver.vauban_verso.module.impl.Enums;

internal enum DoorStateEnum
{
    LINK_LOST,
    UNKNOWN,
    OPEN,
    CLOSE,
    EMPTY_STARTUP,
}
