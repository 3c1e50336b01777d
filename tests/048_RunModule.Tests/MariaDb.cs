/*
 * Runs a private MariaDB server for one test class. It picks a free loopback port, initialises a
 * data folder under a new temporary directory, starts the server process on that folder and port,
 * and returns once a root connection opens. Disposal kills the process, waits for it to exit and
 * deletes the directory together with the data.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using MySql.Data.MySqlClient;

namespace dralaria.driver.norrinix.module.tests;

/// <summary>
/// A MariaDB server of the tests' own (Debian's mariadb-server), on a free loopback port with its data
/// in a temporary folder; its root has no password.
/// </summary>
public sealed class MariaDb : IAsyncLifetime
{
    private readonly string _dir = Directory.CreateTempSubdirectory("norrinix-db").FullName;
    private Process? _server;
    public int Port { get; private set; }

    public async Task InitializeAsync()
    {
        // Binding port 0 lets the system choose a free port. The listener is stopped at once so
        // the server process can take that port.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        Port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        var install = Process.Start("mariadb-install-db", $"--no-defaults --datadir={_dir}/data --user=root --auth-root-authentication-method=normal --skip-test-db")!;
        await install.WaitForExitAsync();
        _server = Process.Start(new ProcessStartInfo("/usr/sbin/mariadbd",
            $"--no-defaults --datadir={_dir}/data --port={Port} --bind-address=127.0.0.1 --socket={_dir}/sock --user=root --pid-file={_dir}/pid --log-error={_dir}/err.log")
        { RedirectStandardOutput = true, RedirectStandardError = true })!;
        // Retries every 200 ms. The filter lets a MySqlException through once i reaches 300, so
        // startup fails after about a minute.
        for (var i = 0; ; i++, await Task.Delay(200))
        {
            try
            {
                await using var connection = new MySqlConnection($"server=127.0.0.1;port={Port};user id=root");
                await connection.OpenAsync();
                return;
            }
            catch (MySqlException) when (i < 300) { }
        }
    }

    public Task DisposeAsync()
    {
        _server?.Kill();
        _server?.WaitForExit();
        Directory.Delete(_dir, true);
        return Task.CompletedTask;
    }
}
