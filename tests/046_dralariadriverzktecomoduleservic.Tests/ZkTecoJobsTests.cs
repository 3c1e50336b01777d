/*
 * Runs the ZKTeco module end to end: services are built as the host builds them, the push server
 * is activated on a free loopback port, and the test plays a terminal over HTTP that registers,
 * polls getrequest for commands and answers each one. Data bus messages collect in one queue and
 * received commands in another, and polling helpers wait up to a minute for states, events or
 * commands. The single test goes through registration, download, a settings change, door actions,
 * posted states and events and the access data upload in that order, since each step relies on
 * those before it.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.zkteco.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.draw;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace dralaria.driver.zkteco.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController while the test plays a
/// terminal that reaches the driver's push server on 127.0.0.1.
/// </summary>
public class ZkTecoJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Cancelled on dispose; it ends the terminal loop and the data bus reader.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Every model the driver writes to the data bus, in arrival order.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    /// <summary>
    /// The command text of every "C:" line the terminal received, without the prefix and id.
    /// </summary>
    private readonly ConcurrentQueue<string> _commands = new();
    /// <summary>
    /// The people the upload reads; the provider holds this same list, so people added during the
    /// test are seen by later reads.
    /// </summary>
    private readonly List<Person> _people = [];
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private HttpClient _http = null!;
    private const string Root = "zk1";
    private const string Serial = "ZK9";

    /// <summary>
    /// The data path and resource file must exist before the provider is built, and the controller
    /// is taken from the context only after its UID is set.
    /// </summary>
    public Task InitializeAsync()
    {
        // Each run gets its own empty data directory, so nothing stored by an earlier run is read
        // back.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // The lib driver ships no resource file yet; its localizer needs one to exist.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.zkteco:TimeoutInSeconds"] = "20",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        // The push server hands its web host the logger providers, as the host registers them.
        var services = new ServiceCollection().AddLogging(b => b.AddProvider(NullLoggerProvider.Instance)).AddSingleton<IConfiguration>(config);
        // Registered in the host's order: core services, then the lib driver, draw and ZKTeco
        // modules.
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new DrawDi().ConfigureServices(services, config);
        new ZkTecoDi().ConfigureServices(services, config);
        // The access manager's people and time zones, as its client hands them to data consumers.
        services.AddSingleton<IDataProvider<Person>>(new Provider<Person>(_people));
        services.AddSingleton<IDataProvider<Timezone>>(new Provider<Timezone>([]));
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // The push server's unit type owns the controller that drives the root.
        _driver = context.GetDeviceControllerByOwner("AX_ZK_PUSH_SERVER");
        return Task.CompletedTask;
    }

    /// <summary>
    /// The controller is disposed first, then the token stops the terminal and bus reader, then the
    /// provider disposes the services.
    /// </summary>
    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _cts.Cancel();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// Port 0 lets the OS pick a free port; the listener is stopped so the driver can bind it, and
    /// nothing holds the port in between.
    /// </summary>
    private static int freePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// A connection failure gives an empty string, so polling goes on while the server is down or
    /// restarting; only HttpRequestException is swallowed.
    /// </summary>
    private async Task<string> send(string path, string? body = null)
    {
        try
        {
            using var response = body is null ? await _http.GetAsync(path) : await _http.PostAsync(path, new StringContent(body));
            return await response.Content.ReadAsStringAsync();
        }
        catch (HttpRequestException) { return ""; }
    }

    /// <summary>
    /// Registration posts LockCount=2, which is why the download later offers two doors.
    /// </summary>
    private Task<string> register() => send($"registry?SN={Serial}", "DeviceType=acc,~DeviceName=Test,LockCount=2,PushVersion=3.1.2");

    /// <summary>The terminal's poll: each command is answered with success and remembered.</summary>
    private async Task terminal()
    {
        // One poll every 200 ms until cancelled.
        while (!_cts.IsCancellationRequested)
        {
            var reply = await send($"getrequest?SN={Serial}");
            // A reply of "406" means the server does not know the terminal, which then registers
            // again.
            if (reply == "406") await register();
            foreach (var line in reply.Split("\r\n", StringSplitOptions.RemoveEmptyEntries).Where(x => x.StartsWith("C:")))
            {
                // The limit of three keeps any colons in the command text inside the last part;
                // parts[1] is the id echoed in the result.
                var parts = line.Split(':', 3);
                _commands.Enqueue(parts[2]);
                // Every command is answered as success with CMD=CONTROL DEVICE, whatever it was.
                await send($"devicecmd?SN={Serial}", $"ID={parts[1]}&Return=0&CMD=CONTROL DEVICE\n");
            }
            await Task.Delay(200);
        }
    }

    private async Task<T> wait<T>(Func<Task<T?>> find, string what) where T : class
    {
        // 600 tries 100 ms apart, about a minute; the delay sits in the loop's iterator so it
        // follows each failed try, and the TimeoutException carries what.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (await find() is { } found) return found;
        throw new TimeoutException(what);
    }

    /// <summary>
    /// A null uid matches the event on any unit.
    /// </summary>
    private Task<IEvent> waitEvent(string id, string? uid = null) => wait(
        () => Task.FromResult(_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && (uid is null || e.Uid == uid))), id);

    private async Task<string[]> waitStates(string uid, Func<string[], bool> until)
    {
        // Declared outside the loop so the timeout message lists the last states read.
        string[] states = [];
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (until(states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    [Fact]
    public async Task Jobs_run_against_a_terminal()
    {
        var port = freePort();
        // Terminal paths are relative to /iclock/ on the chosen port.
        _http = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/iclock/") };
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Drains the bus into _messages until _cts is cancelled.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>();
        // The port reaches the driver as the root's http_port setting.
        settings.Set("http_port", port);
        await _driver.Activate(Root, bus, settings, _cts.Token);
        // PostInitialize is started but not awaited; the waits below poll for its effects.
        _ = _driver.PostInitialize(Root).AsTask();

        // An unknown terminal that registers is announced and then offered by the download.
        await wait<string>(async () => await register() == "406" ? "" : null, "registry");
        // The driver announces the new terminal with a SYS_INFO event on the root.
        await waitEvent("SYS_INFO", Root);
        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        // Besides the server unit the download offers one controller and one door per lock; Order
        // makes the check independent of arrival order.
        Assert.Equal(["AX_ZK_PUSH_CONTROLLER", "AX_ZK_PUSH_DOOR", "AX_ZK_PUSH_DOOR"],
            units.Select(u => u.Item2.InternalType).Where(t => t != "AX_ZK_PUSH_SERVER").Order());

        // Changed root settings restart the server with the controller subscribed; the terminal then registers.
        var changed = new IxrarenSettings<object>();
        changed.Set("timeout", 11);
        await _driver.ApplySettings(Root, changed, _cts.Token);
        var controller = (await _driver.GetElement(u => u.InternalType == "AX_ZK_PUSH_CONTROLLER"))!.Uid;
        // The door at address 1 is the one whose commands carry 01 as the door byte.
        var door = (await _driver.GetElement(u => u.InternalType == "AX_ZK_PUSH_DOOR" && u.Settings.Get<int>("address") == 1))!.Uid;
        // After the restart the same registration succeeds and the reply begins with
        // RegistryCode=.
        await wait<string>(async () => (await register()).StartsWith("RegistryCode=") ? "" : null, "registered");
        // The terminal starts polling only now, so it takes no commands before it is registered.
        _ = Task.Run(terminal);
        // ST_CONNECTED shows the controller sees the polling terminal.
        await waitStates(controller, s => s.Contains("ST_CONNECTED"));

        // Actions go out as push commands and come back as the terminal's result.
        var result = await _driver.PerformAction(new IxrarenAction(door, "ACT_OPEN", null!), _cts.Token);
        Assert.Equal("SYS_INFO", result.Id);
        // Door 1 fills the second byte and the last byte, 05, is the open time in seconds.
        Assert.Contains("CONTROL DEVICE 01010105", _commands);
        // A door kept open goes to normal-open and is unlocked with 0xFF in place of seconds; ACT_CLOSE ends both.
        await _driver.PerformAction(new IxrarenAction(door, "ACT_OPEN_PERMANENTLY", null!), _cts.Token);
        await _driver.PerformAction(new IxrarenAction(door, "ACT_CLOSE", null!), _cts.Token);
        // The queue keeps the sending order: ACT_OPEN, then normal-open on and the FF unlock for
        // ACT_OPEN_PERMANENTLY, then normal-open off and a zero-second unlock for ACT_CLOSE.
        Assert.Equal(["01010105", "04010100", "010101FF", "04010000", "01010100"],
            _commands.Where(c => c.StartsWith("CONTROL DEVICE ")).Select(c => c[15..]));

        // States and events the terminal posts reach the units and the module stream.
        await send($"cdata?SN={Serial}&table=rtstate", "time=2024-01-01 10:00:00\tsensor=06\trelay=00\talarm=0100\tdoor=00\r\n");
        Assert.Contains("ST_OPEN", await waitStates(door, s => s.Contains("ST_OPEN")));
        // The door's sensor states exclude each other: a closed door is no longer open.
        await send($"cdata?SN={Serial}&table=rtstate", "time=2024-01-01 10:00:02\tsensor=05\trelay=00\talarm=0100\tdoor=00\r\n");
        Assert.DoesNotContain("ST_OPEN", await waitStates(door, s => s.Contains("ST_CLOSED")));
        // eventaddr=1 points the event at the door at address 1 and event 27 is reported as
        // ACCESS_DENIED; cardno 4660 is also the number on the person's Wiegand identifier below.
        await send($"cdata?SN={Serial}&table=rtlog", "time=2024-01-01 10:00:01\tpin=0\tcardno=4660\tsitecode=0\tlinkid=0\t" +
            "eventaddr=1\tevent=27\tinoutstatus=0\tverifytype=4\tindex=1\tmaskflag=255\ttemperature=255\tconvtemperature=0\r\n");
        // The card event's text comes from the module's resource: the verify type, then the event code's text.
        Assert.Equal("(Card) Access denied", (await waitEvent("ACCESS_DENIED", door)).Description);

        // Access data: the upload clears the terminal and writes each person as a user with the card.
        _people.Add(new Person() with
        {
            Uid = "p1",
            Bio = new Bio("Ann", "Lee", "B"),
            AccessData = new AccessData([Level.Everywhere], [new Identifier<Wiegand>(new Wiegand(1, 4660, 26))])
        });
        // The data processor is picked by the module's assembly name, and its consumer works on
        // the root.
        var consumer = _provider.GetRequiredService<IDriverContext>().GetService<IEnumerable<IFactoryDataProcessor>>()
            .Single(f => f.AsmName == "dralaria.driver.zkteco").CreateConsumer(Root);
        // Upload yields progress items; the last one must report completion.
        Assert.True((await consumer.Upload(Root, _cts.Token).ToListAsync()).Last().IsDone);
        Assert.Contains("DATA DELETE user *", _commands);
        // The update may reach the terminal on a later poll, so it is awaited; on timeout the
        // message lists every command received.
        var user = await wait(() => Task.FromResult(_commands.FirstOrDefault(c => c.StartsWith("DATA UPDATE user "))), string.Join("|", _commands));
        Assert.Contains("Ann", user);
    }
}

/// <summary>
/// Serves a live list to the driver; only GetAll and GetAllPaged are implemented, the other lookups
/// throw NotSupportedException.
/// </summary>
internal class Provider<T>(List<T> items) : IDataProvider<T>
{
    public async IAsyncEnumerable<T?> GetAll([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // ToList takes a copy, so the test can add people while an enumeration runs, and
        // Task.Yield keeps each item asynchronous.
        foreach (var item in items.ToList()) { await Task.Yield(); yield return item; }
    }
    public ValueTask<T?> Get(string uid, CancellationToken token) => throw new NotSupportedException();
    public ValueTask<T?> Find(T probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T?[] probe, CancellationToken token) => throw new NotSupportedException();
    public async IAsyncEnumerable<PagedResponse<T?>> GetAllPaged([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        await Task.Yield();
        // All items come back as one page whose token holds the count, 0 and the count.
        yield return new PagedResponse<T?>(new PageToken(items.Count, 0, items.Count), items.ToList()!);
    }
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T?[] probe, CancellationToken token) => throw new NotSupportedException();
}
