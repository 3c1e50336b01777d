/*
 * Reader state values, numbered 0 to 10 in declaration order. A value that is never set defaults
 * to REGULAR_MODE.
 */
namespace dralaria.driver.vauban_verso.module.impl.Enums;

internal enum ReaderStateEnum
{
    REGULAR_MODE,
    BREAKING_IN,
    LOCKED,
    FREE_ACCESS,
    HELD_OPENED,
    HELD_CLOSED,
    UNKNOWN,
    LINK_LOST,
    ENABLED,
    DISABLED,
    EMPTY_STARTUP,
}
