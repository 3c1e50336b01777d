/*
 * Server state values. Unlike the controller states, there is no DISABLED member.
 */
namespace dralaria.driver.vauban_verso.module.impl.Enums;

internal enum ServerStateEnum
{
    LINK_SET,
    LINK_LOST,
    UNKNOWN,
    ERROR,
    EMPTY_STARTUP,
}
