/*
 * Reads the host, port, login and password from the root node's settings into a ConnectionInfo for
 * reaching the gateway.
 */
using dralaria.driver.streletz.module.api;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.streletz.module.utils;

internal static class RootExtension
{
    internal static ConnectionInfo GetCredentials(this RootNode<IStreletzGateway> root)
    {
        // Each key falls back to its built-in default when the root settings lack it, and port is
        // read as an int.
        string host = root.Settings.Get("host", "203.0.113.34");
        int port = root.Settings.Get("port", 8070);
        string login = root.Settings.Get("login", "web1");
        string password = root.Settings.Get("password", "<password>");

        return new ConnectionInfo { Host = host, Port = port, Login = login, Password = password };
    }
}
