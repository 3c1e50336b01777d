/*
 * Reads values from root and unit settings by key and falls back to fixed defaults when a key is
 * absent.
 */
using dralaria.driver.hikvision.module.api.interfaces;
using dralaria.driver.hikvision.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.hikvision.module.extensions;

internal static class SettingsExtensions
{
    internal static ConnectionSettings GetConnectionSettings(this RootNode<IHikvisionApi> root)
    {
        var ip = root.Settings.Get("param_ip_address", "127.0.0.1");
        var port = root.Settings.Get("param_port", 9000);
        var login = root.Settings.Get("param_login", "admin");

        // A blank password setting falls back to param_password, but only when that value is
        // non-empty; otherwise the blank value is kept.
        var password = root.Settings.Get("password", "<default-password>");
        if (string.IsNullOrWhiteSpace(password))
        {
            var alternativePassword = root.Settings.Get("param_password", "");
            if(!string.IsNullOrEmpty(alternativePassword)) password = alternativePassword;
        }
        
        var pollInterval = root.Settings.Get("param_poll_interval", 1000);
        return new ConnectionSettings(ip, port, login, password, pollInterval);
    }

    /// <summary>
    /// An empty string means the unit has no param_address.
    /// </summary>
    internal static string GetAddress(this IUnit unit)
    {
        return unit.Settings.Get("param_address", string.Empty);
    }

    internal static string GetDevIndex(this IUnit unit)
    {
        return unit.Settings.Get("param_device_index", string.Empty);
    }

    /// <summary>
    /// Returns -1 for units without param_id, such as the AX_HIKVISION_DEVICE units built in
    /// ConfigurationExtensions.
    /// </summary>
    internal static int GetId(this IUnit unit)
    {
        return unit.Settings.Get("param_id", -1);
    }
}
