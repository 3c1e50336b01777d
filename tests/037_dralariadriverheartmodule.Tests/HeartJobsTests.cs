using System.Collections.Concurrent;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.heart.module.extensions;
using dralaria.driver.heart.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using HeartTerminals;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.heart.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController; its native SDK is the
/// stand-in library, which reaches the terminals' stand-in listening on 127.0.0.1.
/// </summary>
public class HeartJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Shared by the terminal server, the bus reader and every driver call; DisposeAsync cancels it
    /// before disposing the provider, so background loops end first.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Serves terminal numbers 1 and 2 only, while start asks for 1, 2 and 3; its Units dictionary
    /// is keyed by those numbers, and its listening port is read back through Port.
    /// </summary>
    private readonly Terminals _terminals = new(0, [1, 2]);
    /// <summary>
    /// Filled by the reader started in start with every model the bus carries; the disconnect check
    /// searches it for events.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    /// <summary>
    /// Handed to Provider, so the main test can add or replace people between uploads and the next
    /// upload sees the change.
    /// </summary>
    private readonly List<Person> _people = [];
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private const string Root = "heart";

    public Task InitializeAsync()
    {
        // Each test instance gets its own temporary directory; the environment variable set below
        // is process-wide, so it is set before the provider is built.
        var data = Directory.CreateTempSubdirectory().FullName;
        // The host's data file as its other modules' contexts create it: a rollback journal, not WAL.
        File.Create(Path.Combine(data, "dralaria_data.db")).Dispose();
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", data);
        // Not awaited; the server keeps running until _cts is cancelled.
        _ = _terminals.Run(_cts.Token);
        // The lib driver ships no resource file yet; its localizer needs one to exist.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        // The Enabled key is what lets HeartDi register anything; the settings-section test shows
        // an empty configuration leaves the collection empty.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.heart:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new HeartDi().ConfigureServices(services, config);
        // The upload reads people through this provider, so the test's list is what reaches the
        // terminals.
        services.AddSingleton<IDataProvider<Person>>(new Provider<Person>(_people));
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        // The context UID is set before the controller lookup; the null-forgiving operator assumes
        // the owner name resolves.
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_HEART_ROOT")!;
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        _cts.Cancel();
        // The provider disposes the driver, also registered as the singleton the upload resolves.
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// Activates the root on the given port and then starts PostInitialize without awaiting it, so
    /// callers must poll states instead of assuming the connection is ready.
    /// </summary>
    private async Task start(int port)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // The reader runs until _cts is cancelled, queuing each message for later assertions.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>();
        settings.Set("param_ip_address", "127.0.0.1");
        settings.Set("param_port", port);
        // Terminal 3 is requested but not served, so the download must leave it out.
        settings.Set("param_terminal_numbers", "1,2,3");
        settings.Set("param_timeout", 2);
        await _driver.Activate(Root, bus, settings, _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    /// <summary>
    /// Polls up to 600 times with a 100 ms pause after each failed check, about a minute; on
    /// timeout the exception message carries the last ids seen.
    /// </summary>
    private async Task<string[]> waitStates(string uid, Func<string[], bool> until)
    {
        string[] states = [];
        // The delay sits in the increment clause, so the first check runs at once.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (until(states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    private Task<IMessage> perform(string uid, string action) =>
        _driver.PerformAction(new IxrarenAction(uid, action, null!), _cts.Token);

    [Fact]
    public async Task Jobs_run_against_the_terminals_stand_in()
    {
        await start(_terminals.Port);
        // Contains on the array matches whole ids, so a DISCONNECTED state does not satisfy this
        // wait.
        await waitStates(Root, s => s.Contains("CONNECTED"));

        // Configuration: the terminals that answer, terminal 3 skipped.
        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        // Only controller units are kept; the download also yields other unit kinds, such as the
        // root's.
        var terminals = units.Select(u => u.Item2).Where(u => u.InternalType == "AX_HEART_CONTROLLER").ToArray();
        // Only addresses 1 and 2 come back, in that order, showing the unanswered terminal 3 is
        // skipped.
        Assert.Equal([1, 2], terminals.Select(t => (int)t.Properties.Single(p => p.Id == "param_address").Value));
        Assert.Equal("FN-6535A", terminals[0].DisplayName);
        // A second PostInitialize follows the download, and the wait for the first terminal's
        // CONNECTED state comes after it.
        _ = _driver.PostInitialize(Root).AsTask();
        var first = terminals[0].Uid;
        await waitStates(first, s => s.Contains("CONNECTED"));

        // Actions: the door commands and the clocks of every terminal.
        Assert.Equal("SYS_INFO", (await perform(first, "REMOTE_DOOR_OPENING")).Id);
        // Units[1] is terminal number 1, the same device as terminals[0], whose address is 1.
        Assert.Equal("OPENED_ONCE", _terminals.Units[1].Door);
        await perform(first, "ACTIVATE_EMERGENCY_DOOR_OPENING");
        Assert.Equal("EMERGENCY_OPEN", _terminals.Units[1].Door);
        await perform(first, "DEACTIVATE_EMERGENCY_DOOR_OPENING");
        Assert.Equal("CLOSED", _terminals.Units[1].Door);
        Assert.Equal("SYS_INFO", (await perform(Root, "SYNCHRONIZE_DATETIME")).Id);
        // Synchronizing on the root must move every terminal's clock to within the last minute.
        Assert.All(_terminals.Units.Values, t => Assert.True(t.Clock > DateTime.Now.AddMinutes(-1)));

        // Upload: each terminal loses the cards the driver wrote before and gets those of the people it serves.
        _people.Add(new Person() with
        {
            Uid = "p1",
            Bio = new Bio("Ann", "p1", "B"),
            Properties = new Properties(false, false, false, null, null),
            AccessData = new AccessData([Level.Everywhere], [new Identifier<Wiegand>(new Wiegand(1, 7, 26))])
        });
        // The consumer is picked by the module's assembly name among all registered processors;
        // Single fails if none or several match.
        var consumer = _provider.GetRequiredService<IDriverContext>().GetService<IEnumerable<IFactoryDataProcessor>>()
            .Single(f => f.AsmName == "dralaria.driver.heart").CreateConsumer(Root)!;
        var progress = new List<Progression>();
        await foreach (var p in consumer.Upload(Root, _cts.Token)) progress.Add(p);
        Assert.True(progress.Last().IsDone);
        // The expected key fits 1 × 65536 + 7 = 65543, zero-padded to 12 digits; every terminal
        // gets the card because the person's level is Everywhere.
        Assert.All(_terminals.Units.Values, t => Assert.Equal(["000000065543"], t.Cards.Keys));
        // Replacing the record swaps card 7 for card 8, so the next upload must remove 65543 and
        // write 65544.
        _people[0] = _people[0] with { AccessData = new AccessData([Level.Everywhere], [new Identifier<Wiegand>(new Wiegand(1, 8, 26))]) };
        progress.Clear();
        await foreach (var p in consumer.Upload(Root, _cts.Token)) progress.Add(p);
        Assert.True(progress.Last().IsDone);
        Assert.All(_terminals.Units.Values, t => Assert.Equal(["000000065544"], t.Cards.Keys));

        // A terminal taken off the line is reported and refuses its commands.
        _terminals.Units[1].Online = false;
        await waitStates(first, s => s.Contains("DISCONNECTED"));
        Assert.Contains(_messages.OfType<IEvent>(), e => e.Id == "DISCONNECTED" && e.Uid == first);
        // ThrowsAnyAsync accepts any exception type, so only the refusal itself is checked.
        await Assert.ThrowsAnyAsync<Exception>(() => perform(first, "REMOTE_DOOR_OPENING"));

        // Removing a terminal clears the cards the driver wrote to it.
        _terminals.Units[1].Online = true;
        await _driver.DeleteUnit(terminals[1].Uid, _cts.Token);
        // Polls terminal 2's cards until empty, failing once 600 polls of 100 ms have passed
        // without that happening.
        for (var i = 0; _terminals.Units[2].Cards.Count > 0; i++, await Task.Delay(100)) Assert.True(i < 600);
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new HeartDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }

    [Fact]
    public async Task An_unreachable_controller_reports_disconnected_and_the_download_fails()
    {
        // Bound without listening, the port refuses connections, and no other listener takes it meanwhile.
        using var closed = new System.Net.Sockets.Socket(System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
        // Port 0 lets the system pick a free loopback port, which is then read back from
        // LocalEndPoint.
        closed.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0));
        var port = ((System.Net.IPEndPoint)closed.LocalEndPoint!).Port;
        await start(port);
        await waitStates(Root, s => s.Contains("DISCONNECTED"));
        await Assert.ThrowsAsync<InvalidOperationException>(async () =>
        {
            await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { }
        });
    }

    [Fact]
    public async Task A_controller_that_does_not_answer_fails_the_download_within_its_timeout()
    {
        // The listener accepts connections but nothing ever reads or answers on them, so the root
        // can reach CONNECTED while the download gets no reply.
        var silent = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        silent.Start();
        await start(((System.Net.IPEndPoint)silent.LocalEndpoint).Port);
        await waitStates(Root, s => s.Contains("CONNECTED"));
        var download = Task.Run(async () =>
        {
            await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { }
        });
        // If the download hangs past 60 seconds, WaitAsync throws TimeoutException, which fails
        // this exact-type assertion.
        await Assert.ThrowsAsync<InvalidOperationException>(() => download.WaitAsync(TimeSpan.FromSeconds(60)));
        silent.Stop();
    }

    [Fact]
    public void Terminal_numbers_and_cards_follow_the_settings_and_the_person()
    {
        var settings = new IxrarenSettings<object>(new Dictionary<string, object> { ["param_terminal_numbers"] = "1, x,0,1,3" });
        var root = new dralaria.lib.driver.abstraction.RootNode<dralaria.driver.heart.module.api.interfaces.IHeartApi>(
            null!, "r", "r", "AX_HEART_ROOT", settings, dralaria.primitives.consts.UnitType.Root);
        // From "1, x,0,1,3" the expected result drops the unparsable x and the 0 and collapses the
        // repeated 1, leaving [1, 3].
        Assert.Equal([1, 3], root.GetConnectedTerminals());
        settings.Set("param_terminal_numbers", " ");
        // A blank setting is expected to yield 255 terminal numbers.
        Assert.Equal(255, root.GetConnectedTerminals().Count());

        var card = (new Person() with
        {
            AccessData = new AccessData([Level.Everywhere], [new Identifier<Wiegand>(new Wiegand(2, 5, 26)), new Identifier<Pin>(new Pin("4321"))]),
            Properties = new Properties(false, false, false, new DateTime(2030, 1, 2), new DateTime(2031, 3, 4)),
        }).GetCards().Single();
        // 131077 = 2 × 65536 + 5; the dates come out as yyyyMMdd, and the PIN identifier becomes
        // the card's password.
        Assert.Equal(("000000131077", "20300102", "20310304", "FF", "4321"),
            (card.AccessCardNo, card.AccessStartDate, card.AccessExpireDate, card.AccessTimeZone, card.AccessPassWord));
    }
}

/// <summary>
/// The host's people as the access manager hands them to the driver.
/// </summary>
internal class Provider<T>(List<T> items) : IDataProvider<T>
{
    /// <summary>
    /// Only GetAll is implemented; every other member throws NotSupportedException, so the upload
    /// path must read people through GetAll.
    /// </summary>
    public ValueTask<T?> Get(string uid, CancellationToken token) => throw new NotSupportedException();
    public async IAsyncEnumerable<T?> GetAll([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // ToList takes a snapshot per enumeration, so the test can replace items between uploads
        // without invalidating an enumeration in progress.
        foreach (var item in items.ToList()) { await Task.Yield(); yield return item; }
    }
    public ValueTask<T?> Find(T probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T?[] probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> GetAllPaged(CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T?[] probe, CancellationToken token) => throw new NotSupportedException();
}
