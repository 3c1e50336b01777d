using dralaria.lib.driver.abstraction;

namespace dralaria.driver.norrinix2.module.api;

/// <summary>
/// Connection details for the server, built from the root node's settings.
/// </summary>
public record struct ConnectionInfo
{
    public string Host;
    public int Port;
    public string BaseUrl;
    public string Username;
    public string Password;
}

public static class ConnectionInfoExtensions
{
    /// <summary>
    /// Reads the server's address, port and credentials from the root's settings.
    /// </summary>
    public static ConnectionInfo GetConnectionInfo(this RootNode<INorrinixApi> root)
    {
        var host = root.Settings.Get(Consts.Address, "");
        var port = root.Settings.Get(Consts.Port, 80);
        return new ConnectionInfo
        {
            Host = host,
            Port = port,
            BaseUrl = $"http://{host}:{port}/",
            Username = root.Settings.Get(Consts.Username, ""),
            Password = root.Settings.Get(Consts.Password, "")
        };
    }
}
