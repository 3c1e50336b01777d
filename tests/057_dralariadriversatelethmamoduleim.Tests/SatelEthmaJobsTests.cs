using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using dralaria.driver.satel_ethma.module;
using dralaria.driver.satel_ethma.module.impl.Helpers;
using dralaria.driver.satel_ethma.module.impl.Model;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using dralaria.standin.satel_ethma;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.satel_ethma.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController; the driver listens on
/// 127.0.0.1 and the ETHM-A stand-in dials it from 127.0.0.58.
/// </summary>
public class SatelEthmaJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Uid of the root unit: activation, the first download and the restart address it, and the
    /// root's LINK_SET waits match it.
    /// </summary>
    private const string Root = "ethma1";
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Filled by the reader task the test starts and scanned by waitEvent; it is cleared before the
    /// restart and disconnect steps so earlier LINK_SET events cannot satisfy the later waits.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private readonly EthmaModule _module = new("127.0.0.58");
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;

    public Task InitializeAsync()
    {
        // Each run gets its own new data directory, so data stored by an earlier run is not seen.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        // An empty resource root is written only when the file is missing, so the lib driver's
        // localizer has a file to load.
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        // The driver's section must be present even though empty; the registration test shows that
        // without it the module registers nothing.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.satel_ethma"] = "",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // Core services come first, then AutoMapper profiles from the module's assembly, then the
        // lib driver and the module, each adding to the same collection.
        services.ConfigureCoreDralariaServices(config);
        services.AddAutoMapper(_ => { }, typeof(SatelEthmaDi).Assembly);
        new LibDriverDi().ConfigureServices(services, config);
        new SatelEthmaDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // The context uid is set before the controller is fetched by its owner name.
        _driver = context.GetDeviceControllerByOwner("SATEL_ETHMA_CONNECTION_SERVICE");
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        _module.Dispose();
        _driver.Dispose();
        _cts.Cancel();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// Collects every unit of one download of the root, dropping the first item of each pair. It
    /// then starts PostInitialize on the root again without awaiting it, as the test does after
    /// activation.
    /// </summary>
    private async Task<List<dralaria.primitives.dto.meta.Unit>> download()
    {
        var units = new List<dralaria.primitives.dto.meta.Unit>();
        await foreach (var (_, unit) in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(unit);
        _ = _driver.PostInitialize(Root).AsTask();
        return units;
    }

    private async Task waitEvent(string id, string uid, Action? repeat = null)
    {
        for (var i = 0; !_messages.OfType<IEvent>().Any(e => e.Id == id && e.Uid == uid); i++, await Task.Delay(100))
        {
            if (i >= 600) throw new TimeoutException($"{id} {uid}");
            if (i % 10 == 0) repeat?.Invoke();
        }
    }

    private static async Task until(Func<bool> condition)
    {
        for (var i = 0; !condition(); i++, await Task.Delay(100))
            if (i >= 600) throw new TimeoutException();
    }

    [Fact]
    public async Task Jobs_run_against_the_module_stand_in()
    {
        // Binding port 0 makes the OS pick a free loopback port; it is released so the driver can
        // listen on it.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        var port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        // A fresh data bus; everything the driver publishes on it is copied into _messages until
        // the token is cancelled.
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        await _driver.Activate(Root, bus, new IxrarenSettings<object>(new Dictionary<string, object> { ["_connection_ip"] = "127.0.0.1", ["_connection_port"] = port }), _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
        _ = _module.Run("127.0.0.1", port);
        await waitEvent("LINK_SET", Root);
        await until(() => _module.Connected);

        // The first download brings the module that dialed in, known by its address; with its
        // counts set, the next one brings its inputs and outputs.
        var module = (await download()).Single(u => u.InternalType == "SATEL_ETHMA");
        Assert.Equal("127.0.0.58", module.Properties.Single(p => p.Id == "_connection_ip").Value);
        // Setting counts of 2 inputs and 1 output on the module unit is what lets the next
        // download produce its I/O units.
        await _driver.ApplySettings(module.Uid, new IxrarenSettings<object>(new Dictionary<string, object> { ["_input_number"] = 2, ["_output_number"] = 1 }), _cts.Token);
        var units = await download();
        // Counts follow the order of the type array, so [2, 1] means two input units and one
        // output unit.
        Assert.Equal([2, 1], new[] { "SATEL_ETHMA_INPUT", "SATEL_ETHMA_OUTPUT" }.Select(t => units.Count(u => u.InternalType == t)));
        var moduleUid = units.Single(u => u.InternalType == "SATEL_ETHMA").Uid;
        // Equals compares the property's boxed value with a string, so a unit matches only when
        // _id_ethma_io holds the text, for example "1".
        string uid(string type, string number) => units.Single(u => u.InternalType == type && u.Properties.Any(p => p.Id == "_id_ethma_io" && Equals(p.Value, number))).Uid;
        await waitEvent("LINK_SET", moduleUid);

        // The module's state reaches the units, a change on its input raises the event.
        var input1 = uid("SATEL_ETHMA_INPUT", "1");
        _module.Command("input 1 1");
        await waitEvent("ON", input1, () => _module.Command("show"));

        // Actions: an output switched on, an input blocked, each carried out by the module.
        await _driver.PerformAction(new IxrarenAction(uid("SATEL_ETHMA_OUTPUT", "1"), "ENABLE_IO", null!), _cts.Token);
        await until(() => _module.Outputs[0] == 1);
        await waitEvent("ON", uid("SATEL_ETHMA_OUTPUT", "1"));
        await _driver.PerformAction(new IxrarenAction(input1, "BLOCK_IO", null!), _cts.Token);
        await until(() => _module.InputBlocks[0]);
        await waitEvent("LOCKED", input1);
        // Besides the event, the input's current states must also include LOCKED.
        Assert.Contains(await _driver.GetCurrentStates(input1), s => s.Id == "LOCKED");

        // Settings of the module ask its event log; the record comes back as ETHMA_INFO.
        _module.Command("event door opened");
        // An _events_count of 1 asks for one record; the control test shows that this becomes a
        // GEV request with CNT 1.
        await _driver.ApplySettings(moduleUid, new IxrarenSettings<object>(new Dictionary<string, object> { ["_events_count"] = 1 }), _cts.Token);
        await waitEvent("ETHMA_INFO", moduleUid);
        Assert.Contains(_messages.OfType<IEvent>(), e => e.Id == "ETHMA_INFO" && e.Description == "door opened");

        // The same endpoint sent again restarts the listener, and the module dials in again.
        _messages.Clear();
        // The root gets the same IP and port again; both root and module must report LINK_SET
        // again after the queue was cleared.
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["_connection_ip"] = "127.0.0.1", ["_connection_port"] = port }), _cts.Token);
        await waitEvent("LINK_SET", Root);
        await waitEvent("LINK_SET", moduleUid);

        // A module that closes its connection is shown as lost.
        _messages.Clear();
        _module.Dispose();
        await waitEvent("LINK_LOST", moduleUid);
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        // ConfigureServices gets an empty configuration, so the module's section is absent and the
        // collection stays empty.
        var services = new ServiceCollection();
        new SatelEthmaDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }

    [Fact]
    public void Control_objects_and_replies_follow_the_module_protocol()
    {
        var helper = new JsonHelper();
        var model = new EthmaModel("m1");
        // A reply is cut at its first closing brace, unless it holds an event array.
        Assert.Equal("{\"I1\":1}", helper.ConvertToJson(model, "Message received{\"I1\":1}{\"I2\":1}").ToString(Newtonsoft.Json.Formatting.None));
        // With a GEV array the whole reply is parsed, so EV of the first record reads 2.
        Assert.Equal(2, helper.ConvertToJson(model, "{\"GEV\":[{\"EV\":2,\"DATA\":\"x\"}]}")["GEV"]![0]!.Value<int>("EV"));
        // A reply holding no object yields an empty JSON object rather than an error.
        Assert.Empty(helper.ConvertToJson(model, "no json"));

        // Only what changed is sent; an output's key follows its logic: O, MO (remembered), TO (timed).
        Assert.Equal("{ }", helper.ProcessControlData(model));
        model.Inputs[1].LockControl = 1;
        model.Outputs[0].LockControl = 1;
        model.Outputs[2].LogicControl = 2;
        model.Outputs[2].LockControl = 1;
        model.AcInputs[0].LockControl = 1;
        // Keys carry 1-based numbers: Inputs[1] gives BI2, Outputs[0] gives O1, and Outputs[2]
        // with logic 2 gives TO3. The AC input gives BAC, which comes first even though it was set
        // last.
        Assert.Equal("{ \"BAC\":1, \"BI2\":1, \"O1\":1, \"TO3\":1}", helper.ProcessControlData(model));
        // A second call is empty again, so producing the string clears the changed marks.
        Assert.Equal("{ }", helper.ProcessControlData(model));
        model.Events.EventsCountControl = 1;
        // The event count becomes a GEV request from EV 0 with CNT 1 in direction +, nested inside
        // the outer braces.
        Assert.Equal("{ {\"GEV\":{\"EV\":0, \"CNT\":1, \"DIR\":\"+\"}}}", helper.ProcessControlData(model));
    }
}
