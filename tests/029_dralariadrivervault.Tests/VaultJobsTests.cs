/*
 * Joins the Vault module as the host does and activates its root against a VaultServer on a
 * loopback HTTP port, then drives each job through the driver. Messages from the data bus are
 * copied into _bus; Raised searches both single events and event packages. Download reruns
 * PostInitialize and waits for CONNECT again, so actions and log events work after it. The
 * assembly-wide CollectionBehavior attribute turns off parallel test runs. This matters because
 * each test sets NGP_IXRAREN_DATA_PATH, a process-wide environment variable.
 */
using System.Collections.Concurrent;
using dralaria.driver.vault.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.dto.meta;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dralaria.driver.vault.tests;

/// <summary>
/// Each job through the module joined as the host joins it and activated against the server stand-in
/// on 127.0.0.1 (controller 1 with doors 11 and 12, input 21 and output 31).
/// </summary>
public class VaultJobsTests : IAsyncLifetime
{
    private const string Root = "vault-1";
    /// <summary>
    /// Child uids are built as parent path plus type and index. The tests expect door 11 at
    /// VAULT_ACCESS_POINT.0 and door 12 at index 1.
    /// </summary>
    private const string Controller = Root + "/VAULT_DEVICE.0";
    private const string Door = Controller + "/VAULT_ACCESS_POINT.0";
    private readonly VaultServer _server = new("admin", "secret");
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private string _url = "";

    public async Task InitializeAsync()
    {
        // StartAsync(0) returns the port the system chose; the driver addresses the server by this
        // full URL.
        _url = $"http://127.0.0.1:{await _server.StartAsync(0)}";
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.vault:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new VaultDI().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("VAULT_ROOT");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // This task is not awaited. It keeps moving every bus message into _bus for the whole
        // test.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        await _driver.Activate(Root, dataBus, Settings(("ip_server", _url), ("login_vault", "admin"), ("password", "secret")), default);
        _ = _driver.PostInitialize(Root).AsTask();
        // CONNECT is the root state that shows the driver's login succeeded.
        await Until(() => States(Root), "CONNECT");
        // The first poll creates the driver's table; a download before it would race it.
        await Until(() => _server.LogReads > 0);
    }

    public async Task DisposeAsync()
    {
        // The driver is disposed before the provider that created it.
        _driver.Dispose();
        await _provider.DisposeAsync();
    }

    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) => (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// A failed login waits ten seconds before the next, so a condition gets a minute.
    /// </summary>
    private static async Task Until(Func<Task<string[]>> states, string state)
    {
        for (var i = 0; i < 600 && !(await states()).Contains(state); i++)
            await Task.Delay(100);
        Assert.Contains(state, await states());
    }

    private static async Task Until(Func<bool> done)
    {
        for (var i = 0; i < 600 && !done(); i++)
            await Task.Delay(100);
        Assert.True(done());
    }

    /// <summary>
    /// An event written alone or in a package of the server log's events.
    /// </summary>
    private bool Raised(string id, string uid, string description = "") =>
        _bus.OfType<IEvent>().Concat(_bus.OfType<IEvents>().SelectMany(p => p.EventCollection))
            .Any(e => e.Id == id && e.Uid == uid && e.Description.Contains(description));

    /// <summary>
    /// Downloads the server's tree and starts the driver again, as the host does after a download. The download
    /// clears the root's CONNECT, so the driver is ready for actions and log events once its new loop has logged in.
    /// </summary>
    private async Task<(string, Unit)[]> Download()
    {
        var units = await _driver.DownloadConfiguration(Root, default).ToArrayAsync();
        // PostInitialize is not awaited. The wait for CONNECT below decides when the restarted
        // driver is ready.
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(() => States(Root), "CONNECT");
        return units;
    }

    private async Task<string> Perform(string uid, string action, params (string Key, object Value)[] values) =>
        ((IEvent)await _driver.PerformAction(new IxrarenAction(uid, action, Settings(values)), default)).Description;

    [Fact]
    public async Task Host_lists_the_unit_types_and_downloads_the_server_tree()
    {
        Assert.Equal("VAULT_DEVICE", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        Assert.Contains("ip_server", (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
        var units = (await Download()).Select(u => u.Item2).Where(u => u.Uid != Root).ToArray();
        // Distinct and Order make the check independent of the order in which the download yields
        // the units.
        Assert.Equal(["Controller 1", "Door 11", "Door 12", "Input 21", "Output 31"], units.Select(u => u.DisplayName).Distinct().Order());
        // Index 0 of the access points must carry server id 11.
        Assert.Equal(11, (await _driver.GetElement(Door))!.Properties.Single(p => p.Id == "id_device").Value);
        await Until(() => States(Door), "NORMAL");
    }

    [Fact]
    public async Task Server_log_events_set_states_and_reach_the_module_stream()
    {
        await Download();
        await Until(() => States(Door), "NORMAL");
        // Event 1100 on device 11 must replace NORMAL with ALARM_FORCED and raise both a SYS_INFO
        // event carrying the log text and an ALARM_FORCED event.
        _server.Log(11, 1100, "Door 11 forced open");
        await Until(() => States(Door), "ALARM_FORCED");
        Assert.DoesNotContain("NORMAL", await States(Door));
        await Until(() => Raised("SYS_INFO", Door, "Door 11 forced open") && Raised("ALARM_FORCED", Door));
        // A log entry for controller id 1 with no text must set ALARM_TAMPER on the controller.
        _server.Log(1, 1010, null);
        await Until(() => States(Controller), "ALARM_TAMPER");
    }

    [Fact]
    public async Task Actions_command_the_server_and_report_their_result()
    {
        await Download();
        await Until(() => States(Door), "NORMAL");
        // ACTION_1_1 with time 1 unlocks door 11. The door must then return to NORMAL by itself.
        Assert.Equal("The command is done", await Perform(Door, "ACTION_1_1", ("time", 1)));
        await Until(() => States(Door), "UNLOCKED");
        // The unlock lasts its time, then the door is locked again.
        await Until(() => States(Door), "NORMAL");
        Assert.Equal("The command is done", await Perform(Controller + "/VAULT_OUTPUT.0", "ACTION_3_1"));
        await Until(() => States(Controller + "/VAULT_OUTPUT.0"), "ACTIVE");

        // Each failure comes back as a description: ACTION_3_1 refused on a door, an unknown
        // action, and a unit such as the root that has no server id.
        Assert.Equal("The server refused the command", await Perform(Door, "ACTION_3_1"));
        Assert.Equal("The action is not known", await Perform(Door, "OPEN"));
        Assert.Equal("The unit has no server id", await Perform(Root, "ACTION_1_1"));
    }

    [Fact]
    public async Task Settings_move_the_driver_to_another_server()
    {
        await Download();
        var other = new VaultServer("operator", "other");
        var url = $"http://127.0.0.1:{await other.StartAsync(0)}";
        // URL and credentials are changed in one call. The input's ALARM from the new server's log
        // shows that the driver now polls that server.
        await _driver.ApplySettings(Root, Settings(("ip_server", url), ("login_vault", "operator"), ("password", "other")), default);
        other.Log(21, 1201, null);
        await Until(() => States(Controller + "/VAULT_INPUT.0"), "ALARM");
        Assert.Equal(url, (await _driver.GetElement(Root))!.Properties.Single(p => p.Id == "ip_server").Value);
    }

    [Fact]
    public async Task A_wrong_password_disconnects_and_the_download_fails()
    {
        await _driver.ApplySettings(Root, Settings(("password", "wrong")), default);
        await Until(() => States(Root), "DISCONNECT");
        // With the login refused, Download throws a CoreException whose message says the server
        // does not answer.
        var error = await Assert.ThrowsAsync<CoreException>(Download);
        Assert.Contains("The server does not answer", error.Message);
        await _driver.ApplySettings(Root, Settings(("password", "secret")), default);
        await Until(() => States(Root), "CONNECT");
    }

    [Fact]
    public async Task The_poll_position_is_kept_per_server_in_the_database()
    {
        await Download();
        // With no text given, the event description is expected to contain "event 1101", and door
        // 12 maps to access point index 1.
        _server.Log(12, 1101, null);
        await Until(() => Raised("SYS_INFO", Controller + "/VAULT_ACCESS_POINT.1", "event 1101"));
        using var scope = _provider.CreateScope();
        // The repository is resolved from a scope of its own and keys the poll position by server
        // URL. The stored id must equal the server's LastId, while an unseen URL gives 1.
        var repository = scope.ServiceProvider.GetRequiredService<IVaultRepository>();
        Assert.Equal(_server.LastId, await repository.GetVaultEventId(_url, default));
        Assert.Equal(1, await repository.GetVaultEventId("http://elsewhere", default));
    }

    [Fact]
    public void Module_registers_nothing_without_its_settings_section()
    {
        var services = new ServiceCollection();
        new VaultDI().ConfigureServices(services, new ConfigurationBuilder().Build());
        // Without the module's Enabled section, nothing is registered.
        Assert.Empty(services);
    }
}
