/*
 * Panel action names for trouble handling, config reading and clock setting; each value is its
 * constant's name.
 */
namespace dralaria.driver.satel2.module.consts;

internal static class DriverAction
{
    internal static class Panel
    {
        internal const string HANDLE_TROUBLE = nameof(HANDLE_TROUBLE);
        internal const string READ_CONFIG    = nameof(READ_CONFIG);
        internal const string SET_CLOCK      = nameof(SET_CLOCK);
    }
}
