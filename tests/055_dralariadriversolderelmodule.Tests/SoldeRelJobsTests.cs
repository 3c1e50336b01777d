/*
 * Runs the SoldeRel driver against a SoldeRelServer on loopback, with the host's registration, the
 * module assembly's AutoMapper profiles and an in-memory person provider. InitializeAsync waits
 * for the root to be CONNECTED. Most tests then call Download, which retries until the device is
 * ready, starts the driver again and returns a lookup from server name to unit uid. Tests change
 * the server with SetDoor, SetController, SetInput and Card. Results show up as states polled
 * through Until and as events collected in _bus. Access data travels from _people through the
 * provider and the module's upload consumer.
 */
using System.Collections.Concurrent;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.solderel.module;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dralaria.driver.solderel.tests;

/// <summary>
/// Each job through the module joined as the host joins it and activated against the web service
/// stand-in on 127.0.0.1 (branch Head office: Controller 1, Main door with Reader 1 in and Reader 2
/// out, input Exit button, output Siren).
/// </summary>
public class SoldeRelJobsTests : IAsyncLifetime
{
    private const string Root = "solderel-1";
    /// <summary>
    /// These credentials must match the login and password sent in Activate, or the wait for
    /// CONNECTED in setup times out.
    /// </summary>
    private readonly SoldeRelServer _server = new("admin", "secret");
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    /// <summary>
    /// The test and Provider share this list. People added after setup are seen on the next GetAll.
    /// </summary>
    private readonly List<Person> _people = [];
    private ServiceProvider _provider = null!;
    private IDriverContext _context = null!;
    private IDeviceController _driver = null!;
    /// <summary>
    /// Kept so the port-change test can restore the working port.
    /// </summary>
    private int _port;

    public async Task InitializeAsync()
    {
        _port = await _server.StartAsync(0);
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.solderel:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "100000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // The AutoMapper configuration action is empty. Only the profiles found in the module's
        // assembly are added.
        services.ConfigureCoreDralariaServices(config).AddAutoMapper(_ => { }, typeof(SoldeRelDi).Assembly);
        // The provider is a singleton over _people, so every read sees what the test has added by
        // then.
        services.AddSingleton<IDataProvider<Person>>(new Provider(_people));
        new LibDriverDi().ConfigureServices(services, config);
        new SoldeRelDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        _context = _provider.GetRequiredService<IDriverContext>();
        _context.SetContextUID("test");
        _driver = _context.GetDeviceControllerByOwner("DRALARIA_SOLDEREL");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        // Unlike the other drivers, the address is split into ip_address and port, and the
        // credentials use the key login.
        await _driver.Activate(Root, dataBus, Settings(("ip_address", "127.0.0.1"), ("port", _port), ("login", "admin"), ("password", "secret")), default);
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(() => States(Root), "CONNECTED");
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        await _provider.DisposeAsync();
        await _server.StopAsync();
    }

    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) => (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// The driver reads the states and the event log every two seconds; a condition gets a minute.
    /// </summary>
    private static async Task Until(Func<Task<string[]>> states, string state)
    {
        // This Until only waits for a state to appear. The fixture has no wait for a state to
        // disappear.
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
    /// Downloads the site tree once the session has its device (it is stored just after CONNECTED),
    /// starts the driver again as the host does after a download and returns the uid of the unit
    /// with the given server name.
    /// </summary>
    private async Task<Func<string, Task<string>>> Download()
    {
        // DownloadConfiguration fails with "Device is not initialized" until the session has
        // stored its device, and that case is retried every 100 ms. After 600 tries the filter no
        // longer matches and the exception propagates, as does any other exception at once.
        for (var i = 0; ; i++)
        {
            try
            {
                await _driver.DownloadConfiguration(Root, default).ToArrayAsync();
                break;
            }
            catch (Exception e) when (i < 600 && e.Message.Contains("Device is not initialized"))
            {
                await Task.Delay(100);
            }
        }
        // Started without being awaited, like the call in InitializeAsync.
        _ = _driver.PostInitialize(Root).AsTask();
        // Finds a unit by its api_name setting, with "" for units without one. If no unit matches,
        // reading Uid from the null result throws NullReferenceException.
        return async name => (await _driver.GetElement(u => u.Settings.Get("api_name", "") == name))!.Uid;
    }

    private async Task<IEvent> Perform(string uid, string action) =>
        (IEvent)await _driver.PerformAction(new IxrarenAction(uid, action, Settings()), default);

    [Fact]
    public async Task Host_lists_the_unit_types_and_downloads_the_site_tree()
    {
        Assert.Equal("DRALARIA_SOLDEREL_BRANCH", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        Assert.Contains("login", (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
        var unit = await Download();
        var door = await unit("Main door");
        // The door's uid starting with the branch's uid shows the door sits below the branch.
        Assert.StartsWith(await unit("Head office"), door);
        Assert.Equal("DRALARIA_SOLDEREL_CONTROLLER", (await _driver.GetElement(await unit("Controller 1")))!.InternalType);
        Assert.Equal("DRALARIA_SOLDEREL_INPUT", (await _driver.GetElement(await unit("Exit button")))!.InternalType);
        Assert.Equal("DRALARIA_SOLDEREL_OUTPUT", (await _driver.GetElement(await unit("Siren")))!.InternalType);
        var (readerIn, readerOut) = (await unit("Reader 1"), await unit("Reader 2"));
        Assert.StartsWith(door + "/DRALARIA_SOLDEREL_READER.", readerIn);
        // The two readers are told apart by direction in their display names.
        Assert.Equal(("Reader (in)", "Reader (out)"), ((await _driver.GetElement(readerIn))!.DisplayName, (await _driver.GetElement(readerOut))!.DisplayName));
    }

    [Fact]
    public async Task States_and_the_event_log_reach_the_module_stream()
    {
        var unit = await Download();
        var (door, controller, reader) = (await unit("Main door"), await unit("Controller 1"), await unit("Reader 1"));
        // Before any change, the door is both CLOSED and NORMAL.
        await Until(() => States(door), "CLOSED");
        Assert.Contains("NORMAL", await States(door));
        await Until(() => States(reader), "CONNECTED");
        _server.SetDoor(true);
        await Until(() => States(door), "OPEN");
        // Taking the controller offline also makes the reader DISCONNECTED.
        _server.SetController(false);
        await Until(() => States(controller), "DISCONNECTED");
        await Until(() => States(reader), "DISCONNECTED");
        // The server's event log reaches the bus as SYS_INFO events on the door, with the log text
        // as description.
        await Until(() => _bus.OfType<IEvent>().Any(e => e.Uid == door && e.Id == "SYS_INFO" && e.Description!.StartsWith("Door opened")));
        _server.SetInput(1);
        var input = await unit("Exit button");
        await Until(() => States(input), "ACTIVATED");
        await Until(() => _bus.OfType<IEvent>().Any(e => e.Uid == input && e.Description!.StartsWith("Input activated")));
    }

    [Fact]
    public async Task Actions_are_performed_and_their_results_read_back()
    {
        var unit = await Download();
        var (branch, door, output) = (await unit("Head office"), await unit("Main door"), await unit("Siren"));
        // A successful LOCK replies with SYS_INFO, and the LOCKED state is read back later.
        Assert.Equal("SYS_INFO", (await Perform(door, "LOCK")).Id);
        await Until(() => States(door), "LOCKED");
        var refused = await Perform(door, "OPEN");
        // A refused command returns an ERROR event carrying the server's reason instead of
        // throwing.
        Assert.Equal(("ERROR", "Command failed: The server refused the command"), (refused.Id, refused.Description));
        Assert.Equal("Command executed: Activate", (await Perform(output, "ACTIVATE")).Description);
        await Until(() => States(output), "ACTIVATED");
        // UNLOCK_ALL_DOOR sent to the branch unlocks the door below it.
        Assert.Equal("SYS_INFO", (await Perform(branch, "UNLOCK_ALL_DOOR")).Id);
        await Until(() => States(door), "UNLOCKED");
        // A command the output does not support fails with a description rather than an exception.
        Assert.Equal("Command failed: The command is not supported", (await Perform(output, "LOCK")).Description);
    }

    [Fact]
    public async Task Access_data_is_uploaded_and_a_card_names_its_holder()
    {
        var unit = await Download();
        // The person gets one access level and one Wiegand identifier whose 3456 is the card
        // presented below through Card(1, "3456").
        _people.Add(new Person() with
        {
            Uid = "p1", Bio = new Bio("Ann", "Lee", ""), Properties = new Properties(false, false, false, null, null),
            AccessData = new AccessData([Level.Everywhere with { Name = "All doors" }], [new Identifier<Wiegand>("p1-1", 0, "", new Wiegand(12, 3456, 26))])
        });
        // The consumer comes from the IFactoryDataProcessor whose AsmName matches the driver's.
        // Every progress item of the upload must report IsDone.
        var consumer = _context.GetService<IEnumerable<IFactoryDataProcessor>>().Single(f => f.AsmName == _driver.AsmName).CreateConsumer(Root)!;
        Assert.All(await consumer.Upload(Root, default).ToListAsync(), p => Assert.True(p.IsDone));
        // A known card on reader 1 yields two events on that reader: access granted naming the
        // holder and reader, and an "In" passage.
        _server.Card(1, "3456");
        var reader = await unit("Reader 1");
        await Until(() => _bus.OfType<IEvent>().Any(e => e.Uid == reader && e.Description == "Access granted, card 3456. Who: Ann Lee, Where: Reader 1"));
        await Until(() => _bus.OfType<IEvent>().Any(e => e.Uid == reader && e.Description!.StartsWith("In. Who: Ann Lee")));
        // The unknown card 999 is denied, and the test matches that event on any unit.
        _server.Card(2, "999");
        await Until(() => _bus.OfType<IEvent>().Any(e => e.Description!.StartsWith("Access denied, card 999")));
    }

    [Fact]
    public async Task A_port_change_reconnects_and_a_wrong_password_is_reported()
    {
        // Port 1 is not the server's port, so the root drops to DISCONNECTED. Restoring _port
        // reconnects.
        await _driver.ApplySettings(Root, Settings(("port", 1)), default);
        await Until(() => States(Root), "DISCONNECTED");
        await _driver.ApplySettings(Root, Settings(("port", _port)), default);
        await Until(() => States(Root), "CONNECTED");
        await _driver.ApplySettings(Root, Settings(("password", "wrong")), default);
        // A wrong password is reported as an ERROR event with the reason, and the root then
        // reaches DISCONNECTED.
        await Until(() => _bus.OfType<IEvent>().Any(e => e.Id == "ERROR" && e.Description == "Connection error: Wrong login or password"));
        await Until(() => States(Root), "DISCONNECTED");
    }
}

/// <summary>
/// Only GetAll is implemented, and every other member throws NotSupportedException. GetAll walks a
/// copy of the list, so people added during an upload never break the enumeration. Task.Yield makes
/// each item arrive asynchronously.
/// </summary>
internal class Provider(List<Person> items) : IDataProvider<Person>
{
    public ValueTask<Person?> Get(string uid, CancellationToken token) => throw new NotSupportedException();
    public async IAsyncEnumerable<Person?> GetAll([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        foreach (var item in items.ToList()) { await Task.Yield(); yield return item; }
    }
    public ValueTask<Person?> Find(Person probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<Person?> FindAll(Person? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<Person?> FindAll(Person?[] probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<Person?>> GetAllPaged(CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<Person?>> FindAllPaged(Person? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<Person?>> FindAllPaged(Person?[] probe, CancellationToken token) => throw new NotSupportedException();
}
