/*
 * Holds the setting-key strings for a device's port, login and password.
 */
namespace dralaria.driver.solderel.module.consts;

internal static class DeviceParams
{
    internal const string PORT = "port";
    internal const string LOGIN = "login";
    internal const string PASSWORD = "password";
}
