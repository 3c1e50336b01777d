/*
 * Runs the Norrinix module end to end against a server started in the test and a MariaDB database
 * from the class fixture. join builds a fresh JoinedModule and caches its provider and controller.
 * start creates a data bus, copies each message into _bus and activates the root with address,
 * port, login and password. The waits poll every 100 ms up to 600 times: waitEvent scans _bus for
 * a Msg by action and uid, waitStates polls GetCurrentStates, and until checks any condition.
 * scalar reads the server's database directly. The restart test disposes the module and calls join
 * and start again, which is why join is kept apart from InitializeAsync.
 */
using System.Collections.Concurrent;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using DRAREREX.Misc;
using dralaria.driver.norrinix.module;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MySql.Data.MySqlClient;
using NorrinixStandIn;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dralaria.driver.norrinix.module.tests;

/// <summary>
/// The module joined as the host joins it (NorrinixDi, the controller found by its service owner),
/// driven through IDeviceController against the server stand-in on 127.0.0.1 and its MariaDB database.
/// </summary>
public class NorrinixJobsTests(MariaDb db) : IClassFixture<MariaDb>, IAsyncLifetime
{
    private const string Root = "dev1";
    private readonly CancellationTokenSource _cts = new();
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    /// <summary>
    /// Set as the data path once in InitializeAsync; join leaves it as it is, so a rejoined module
    /// sees the same directory.
    /// </summary>
    private readonly string _data = Directory.CreateTempSubdirectory().FullName;
    /// <summary>
    /// admin and secret match the login and default password that start sends; db.Port connects the
    /// server to the fixture's database.
    /// </summary>
    private readonly NorrinixServer _server = new(0, "admin", "secret", db.Port, "root", "", 2);
    /// <summary>
    /// Replaced by each join; the restart test disposes one module and then joins another.
    /// </summary>
    private JoinedModule _module = null!;
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;

    public async Task InitializeAsync()
    {
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", _data);
        // The server must be running before the module is joined and activated.
        await _server.Start(_cts.Token);
        join();
    }

    private void join()
    {
        _module = new JoinedModule();
        _provider = _module.Provider;
        _driver = _module.Driver;
    }

    public Task DisposeAsync()
    {
        // Disposes whichever module the last join created.
        _module.Dispose();
        _cts.Cancel();
        return Task.CompletedTask;
    }

    /// <summary>
    /// The password and port default to the server's own; tests pass a wrong password or, through
    /// ApplySettings, a refusing port. Each call starts a new bus with its own reader task.
    /// </summary>
    private async Task start(string password = "secret", int? port = null)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _bus.Enqueue(m); });
        await _driver.Activate(Root, bus, new IxrarenSettings<object>(new Dictionary<string, object>
        {
            ["ip"] = "127.0.0.1", ["server_port"] = port ?? _server.Port, ["login"] = "admin", ["password"] = password, ["card_type"] = 24
        }), _cts.Token);
    }

    /// <summary>
    /// Walks the tree depth first, each unit before its children, so access points nested under the
    /// root are also returned.
    /// </summary>
    private async Task<List<dralaria.primitives.dto.meta.Unit>> download()
    {
        var units = new List<dralaria.primitives.dto.meta.Unit>();
        void add(dralaria.primitives.dto.meta.Unit unit)
        {
            units.Add(unit);
            foreach (var child in unit.Units) add(child);
        }
        await foreach (var (_, unit) in _driver.DownloadConfiguration(Root, _cts.Token))
            add(unit);
        return units;
    }

    private async Task<string> door(int number) => (await _driver.GetElement(u => u.Name == $"Door {number}", _cts.Token))!.Uid;

    /// <summary>
    /// Null arguments become empty settings.
    /// </summary>
    private Task<IMessage> perform(string uid, string action, Dictionary<string, object>? arguments = null) =>
        _driver.PerformAction(new IxrarenAction(uid, action, new IxrarenSettings<object>(arguments ?? [])), _cts.Token);

    /// <summary>
    /// Matches on a Msg's Action and Uid; other model types on the bus are skipped. Messages stay
    /// queued until a test clears _bus.
    /// </summary>
    private async Task<Msg> waitEvent(string id, string uid, Func<Msg, bool>? match = null)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_bus.OfType<Msg>().FirstOrDefault(e => e.Action == id && e.Uid == uid && (match == null || match(e))) is { } e)
                return e;
        throw new TimeoutException(id);
    }

    private async Task<string[]> waitStates(string uid, Func<string[], bool> until)
    {
        string[] states = [];
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (until(states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    /// <summary>
    /// Throws after 600 failed checks; unlike the other waits, the exception carries no detail.
    /// </summary>
    private static async Task until(Func<bool> condition)
    {
        for (var i = 0; !condition(); i++, await Task.Delay(100))
            if (i == 600) throw new TimeoutException();
    }

    /// <summary>
    /// Opens a new root connection to TC-DB-MAIN for each call and returns the first column of the
    /// first row, or null when there is no row.
    /// </summary>
    private async Task<object?> scalar(string sql)
    {
        await using var connection = new MySqlConnection($"server=127.0.0.1;port={db.Port};user id=root;database=TC-DB-MAIN");
        await connection.OpenAsync();
        return await new MySqlCommand(sql, connection).ExecuteScalarAsync();
    }

    [Fact]
    public async Task The_download_logs_in_and_brings_the_servers_access_points()
    {
        await start();
        var units = await download();
        // Only SPHINX_AP units are compared, sorted by display name, so the order of the download
        // does not matter.
        Assert.Equal(["Door 1", "Door 2"], units.Where(u => u.InternalType == "SPHINX_AP").Select(u => u.DisplayName).Order());
        Assert.Contains("NORMAL", await waitStates(Root, s => s.Contains("NORMAL")));
        await waitEvent("LINK_SET", await door(1));
        Assert.Contains("NORMAL", await waitStates(await door(2), s => s.Contains("NORMAL")));
    }

    [Fact]
    public async Task Commands_change_the_access_point_on_the_server()
    {
        await start();
        await download();
        var door1 = await door(1);
        Assert.Equal("SYS_INFO", (await perform(door1, "LOCK")).Id);
        Assert.Contains("LOCKED", await waitStates(door1, s => s.Contains("LOCKED")));
        // LOCK sets Mode to 1 on the server's first access point, Door 1.
        Assert.Equal(1, _server.AccessPoints[0].Mode);
        await perform(door1, "NORM");
        // NORM removes LOCKED and brings back NORMAL.
        await waitStates(door1, s => s.Contains("NORMAL") && !s.Contains("LOCKED"));

        var door2 = await door(2);
        // Opening Door 2 for exit gives both an ACCESS_OPENDOOR and an ACCESS_OUT1 event.
        await perform(door2, "OPEN_OUT");
        await waitEvent("ACCESS_OPENDOOR", door2);
        await waitEvent("ACCESS_OUT1", door2);
    }

    [Fact]
    public async Task Events_and_states_the_server_reports_reach_the_bus()
    {
        await start();
        await download();
        var door1 = await door(1);
        await waitStates(door1, s => s.Contains("NORMAL"));
        // PASS_DETECTED on access point 1 arrives as CRACK_DOOR and adds CRACKED, which
        // PROCESS_ALARM then clears.
        await _server.Event(1, NorrinixServer.PASS_DETECTED);
        await waitEvent("CRACK_DOOR", door1);
        Assert.Contains("CRACKED", await waitStates(door1, s => s.Contains("CRACKED")));
        await perform(door1, "PROCESS_ALARM");
        await waitStates(door1, s => !s.Contains("CRACKED"));

        // The power change arrives as POWER_ACCU, both as an event and as a state.
        await _server.Power(1, true);
        await waitEvent("POWER_ACCU", door1);
        await waitStates(door1, s => s.Contains("POWER_ACCU"));
    }

    [Fact]
    public async Task A_card_is_decided_by_the_drivers_policy_or_by_the_operator()
    {
        await start();
        await download();
        // The same two numbers are then sent in each access request below.
        await _server.AddPerson("Ivanov", 5, 777);
        var door1 = await door(1);
        await waitStates(door1, s => s.Contains("NORMAL"));
        // Free passage: the policy answers at once; the card is in no level the driver knows.
        await _server.AccessRequest(1, 5, 777, 2);
        // The denial carries the card number and, in param0, the person's name.
        var denied = await waitEvent("ACCESS_DENIED", door1);
        Assert.Equal("777", denied.GetParam("card"));
        Assert.Contains("Ivanov", denied.GetParam("param0"));

        // Controlled entry: the request goes to the operator, who lets the person in.
        await _driver.ApplySettings(door1, new IxrarenSettings<object>(new Dictionary<string, object> { ["acs_ctrl_entry"] = 1 }), _cts.Token);
        await _server.AccessRequest(1, 5, 777, 2);
        Assert.Equal("3", (await waitEvent("OP_REQUEST_IN", door1)).GetParam("deny_reason"));
        // OP_ACCESS answers the pending request, and ALLOWED_ACCESS then names the person.
        await perform(door1, "OP_ACCESS");
        Assert.Contains("Ivanov", (await waitEvent("ALLOWED_ACCESS", door1)).GetParam("param0"));
    }

    [Fact]
    public async Task An_output_below_an_access_point_switches_on_the_server()
    {
        await start();
        await download();
        var door1 = await door(1);
        // The controller is cast to DeviceAdapter to reach the door's tree node, whose CoreId
        // becomes the output's parent_id.
        var ap = (SharpUtils.TreeBase)((dralaria.driver.adapter.abstractions.DeviceAdapter)_driver).GetRoot(door1)!;
        // The unit factory for SPHINX_SRV, the same owner that JoinedModule uses to find the
        // controller.
        var factory = _provider.GetRequiredService<IDriverContext>().GetService<IEnumerable<IUnitFactory>>().Single(f => f.ServiceOwner == "SPHINX_SRV");
        // The uid is the door's uid with a type-and-index suffix, which places the output below
        // the door. Number 13 is the output the server switches.
        var output = factory.CreateUnit($"{door1}/SPHINX_OUTPUT.0", "SPHINX_OUTPUT", "Lamp", new IxrarenSettings<object>(new Dictionary<string, object>
        {
            ["objtype"] = "SPHINX_OUTPUT", ["parent_id"] = ap.CoreId, ["parent_type"] = "SPHINX_AP",
            ["name"] = "Lamp", ["number"] = 13
        }));
        await _driver.CreateUnits(Root, [output], _cts.Token);
        await perform(output.Uid, "ON");
        // ON adds 13 to the first access point's OutputsOn; OFF removes it again, leaving the list
        // empty.
        await until(() => _server.AccessPoints[0].OutputsOn.Contains(13));
        Assert.Contains("ON", await waitStates(output.Uid, s => s.Contains("ON")));
        await perform(output.Uid, "OFF");
        await waitStates(output.Uid, s => s.Contains("OFF") && !s.Contains("ON"));
        Assert.Empty(_server.AccessPoints[0].OutputsOn);
    }

    [Fact]
    public async Task Access_data_is_written_to_the_servers_database()
    {
        await start();
        await download();
        // WRITE_SPR writes into the server's database; after the SYSTEM_MESSAGE the tables are
        // checked with SQL.
        await perform(Root, "WRITE_SPR");
        await waitEvent("SYSTEM_MESSAGE", Root, e => e.GetParam("param0") == "Access data written");
        Assert.Equal("DRAREREXFullAccess", await scalar("SELECT name FROM ACCESSRULES"));
        // COUNT(*) comes back as a long, hence 1L.
        Assert.Equal(1L, await scalar("SELECT COUNT(*) FROM RULEDAYS"));
    }

    [Fact]
    public async Task A_licence_plate_is_looked_up_in_the_servers_database()
    {
        await start();
        await download();
        // The plate is stored as the person's name; AddPerson returns the person id that the SQL
        // below uses.
        var person = await _server.AddPerson("A123BC", 1, 100);
        await perform(Root, "CHECK_AUTO_EXIST", new() { ["lic_plate"] = "A123BC" });
        await waitEvent("AUTO_EXISTS", Root, e => e.GetParam("param0") == "A123BC");
        await perform(Root, "CHECK_AUTO_EXIST", new() { ["lic_plate"] = "X000XX" });
        await waitEvent("AUTO_NOT_EXIST", Root, e => e.GetParam("param0") == "X000XX");

        // With lic_plate_parm_name the plate is the value of that custom field of the person.
        await scalar($"REPLACE INTO SIDEPARAMTYPES VALUES (7, 0, 'PLATE', 'STRING'); DELETE FROM SIDEPARAMVALUES; INSERT INTO SIDEPARAMVALUES VALUES ({person}, 7, 'K555KK')");
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["lic_plate_parm_name"] = "PLATE" }), _cts.Token);
        await perform(Root, "CHECK_AUTO_EXIST", new() { ["lic_plate"] = "K555KK" });
        // Found through the custom field, the event still reports the person's name, A123BC, not
        // the plate that was searched for.
        await waitEvent("AUTO_EXISTS", Root, e => e.GetParam("param0") == "A123BC");
    }

    [Fact]
    public async Task Events_logged_while_the_driver_was_away_are_delivered_once_it_returns()
    {
        await start();
        await download();
        await _server.Event(1, NorrinixServer.DOOR_HELD);
        await waitEvent("DOOR_HELD", await door(1));
        // The number of a logged event is stored once the event is handled.
        var contexts = _provider.GetRequiredService<IDbContextFactory<SphinxContext>>();
        int stored()
        {
            using var context = contexts.CreateDbContext();
            // The highest LastEventId across devices, or -1 when no device has one.
            return context.NorrinixDevices.Max(d => (int?)d.LastEventId) ?? -1;
        }
        // Waits until every entry in the server's log has been stored before the module is
        // disposed.
        for (var i = 0; i < 600 && stored() < _server.Log.Count; i++)
            await Task.Delay(100);
        // The server keeps running and logs the next event while no module is joined.
        _module.Dispose();

        await _server.Event(1, NorrinixServer.DOOR_NOT_HELD);
        // Cleared so that the check below sees only what the rejoined module delivers.
        _bus.Clear();
        join();
        await start();
        await download();
        var door1 = await door(1);
        await waitEvent("DOOR_NOT_HELD", door1);
        // DOOR_HELD was handled before the restart, so it is not delivered again.
        Assert.DoesNotContain(_bus.OfType<Msg>(), e => e.Action == "DOOR_HELD");
    }

    [Fact]
    public async Task A_wrong_password_or_an_unreachable_server_gives_its_error()
    {
        await start(password: "wrong");
        // A wrong password is reported through SYSTEM_MESSAGE on the root, and the download brings
        // no access points.
        await waitEvent("SYSTEM_MESSAGE", Root, e => e.GetParam("param0") == "Wrong password");
        Assert.DoesNotContain(await download(), u => u.InternalType == "SPHINX_AP");

        // Bound without listening, the port refuses connections, and no other listener takes it meanwhile.
        using var closed = new System.Net.Sockets.Socket(System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
        closed.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0));
        var port = ((System.Net.IPEndPoint)closed.LocalEndPoint!).Port;
        // Only server_port changes; the driver moves to the refusing port, and the root reports
        // LINK_LOST and then LOST.
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["server_port"] = port }), _cts.Token);
        await waitEvent("LINK_LOST", Root);
        Assert.Contains("LOST", await waitStates(Root, s => s.Contains("LOST")));
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new NorrinixDi().ConfigureServices(services, new Microsoft.Extensions.Configuration.ConfigurationBuilder().Build());
        // With an empty configuration NorrinixDi adds no service descriptor at all.
        Assert.Empty(services);
    }
}
