using dralaria.driver.diss.module.api.interfaces;
using dralaria.driver.diss.module.consts;
using dralaria.driver.diss.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.diss.module.extensions;

/// <summary>
///     Extension methods for working with driver settings.
/// </summary>
internal static class SettingsExtensions
{
    /// <summary>
    ///     Gets connection settings from root unit settings.
    /// </summary>
    internal static ConnectionSettings GetConnectionSettings(this RootNode<IDissApi> root)
    {
        var host = root.Settings.Get(DriverProperties.IP_ADDRESS, "127.0.0.1");
        var port = root.Settings.Get(DriverProperties.PORT, 5000);
        var username = root.Settings.Get(DriverProperties.LOGIN, "admin");
        // The "password" key is read first; "param_password" is used when that key is missing, or
        // when its value is blank and the "param_password" value is non-empty.
        var password = root.Settings.Get(DriverProperties.PASSWORD, root.Settings.Get("param_password", "<default-password>"));
        
        if (string.IsNullOrWhiteSpace(password))
        {
            var paramPassword = root.Settings.Get("param_password", "");
            if (!string.IsNullOrEmpty(paramPassword))
            {
                password = paramPassword;
            }
        }
        
        // Each missing setting falls back to its fixed default, so this always returns a complete
        // settings object.
        var dbName = root.Settings.Get(DriverProperties.DB_NAME, "db");
        var authLogin = root.Settings.Get(DriverProperties.AUTH_LOGIN, "Admin");
        var authPassword = root.Settings.Get(DriverProperties.AUTH_PASSWORD, "pass");

        return new ConnectionSettings(host, port, username, password, dbName, authLogin, authPassword);
    }

    /// <summary>
    ///     Gets unit ID from unit settings.
    /// </summary>
    internal static string GetUnitId(this IUnit unit)
    {
        // Units without param_id yield an empty string, which matches no name from the server.
        return unit.Settings.Get(DriverProperties.ID, string.Empty);
    }
}
