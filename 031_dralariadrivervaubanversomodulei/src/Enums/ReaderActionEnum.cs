/*
 * Reader action values. A value that is never set defaults to DELAY_OPENING.
 */
namespace dralaria.driver.vauban_verso.module.impl.Enums;

internal enum ReaderActionEnum
{
    DELAY_OPENING,
    REGULAR_MODE,
    HELD_OPEN,
    HELD_CLOSE,
    OPEN_TEMPORARILY,
}
