/*
 * Event names for a command's start, success and failure; each value is its own name.
 */
namespace dralaria.driver.satel2.module.consts;

internal static class CommonEvents
{
    internal const string CMD_START = nameof(CMD_START);
    internal const string CMD_DONE  = nameof(CMD_DONE);
    internal const string CMD_FAIL  = nameof(CMD_FAIL);
}
