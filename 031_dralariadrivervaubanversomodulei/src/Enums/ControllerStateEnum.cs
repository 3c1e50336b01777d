/*
 * Controller states. A value that is never set defaults to LINK_SET, the first member.
 */
namespace dralaria.driver.vauban_verso.module.impl.Enums;

internal enum ControllerStateEnum
{
    LINK_SET,
    LINK_LOST,
    UNKNOWN,
    ERROR,
    DISABLED,
    EMPTY_STARTUP,
}
