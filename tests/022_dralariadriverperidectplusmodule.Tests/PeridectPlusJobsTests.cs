using System.Collections;
using System.Collections.Concurrent;
using System.Net;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.services;
using dralaria.driver.peridect_plus.module.utils;
using dralaria.primitives.server.exceptions;
using dralaria.driver.peridect_plus.module;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using dralaria.standin.peridect_plus;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.peridect_plus.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the
/// controller stand-in on 127.0.0.1 (the driver reaches a controller on port 80 and its discovery
/// port 30303, both fixed in its code).
/// </summary>
public class PeridectPlusJobsTests : IAsyncLifetime
{
    public const string RtuKey = "7ZX4-91QM-AB3D-EF5H-JK6N-PQ8S-TV9X-YZ01";
    public const string BrandPassword = "<PUNKTIR_BRAND_PASSWORD>";
    private const string Root = "peridect1";
    private readonly CancellationTokenSource _cts = new();
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private readonly PeridectDevice _device = new("127.0.0.1", RtuKey, BrandPassword);
    internal ServiceProvider Provider = null!;
    private IDeviceController _driver = null!;

    public Task InitializeAsync()
    {
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.peridect_plus:DiscoveryTimeout"] = "00:00:05",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        services.AddAutoMapper(_ => { }, typeof(PeridectPlusDi).Assembly);
        new LibDriverDi().ConfigureServices(services, config);
        new PeridectPlusDi().ConfigureServices(services, config);
        Provider = services.BuildServiceProvider();
        var context = Provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("DRALARIA_PERIDECT_PLUS");
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _cts.Cancel();
        _device.Dispose();
        await Provider.DisposeAsync();
    }

    private async Task start(string ip)
    {
        var bus = Provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>(new Dictionary<string, object> { ["ip_address"] = ip, ["rtu_key"] = RtuKey });
        await _driver.Activate(Root, bus, settings, _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    private async Task<IEvent> waitEvent(string id, string uid)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && e.Uid == uid) is { } e)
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

    private async Task<string> uid(string name) => (await _driver.GetElement(u => u.Name == name))!.Uid;

    private Task<IMessage> perform(string unit, string action) => _driver.PerformAction(new IxrarenAction(unit, action, null!), _cts.Token);

    [Fact]
    public async Task Jobs_run_against_the_controller_stand_in()
    {
        _device.Start();
        await start("127.0.0.1");
        await waitEvent("CONNECTED", Root);
        await waitStates(Root, s => s.Contains("WORKING_MASTER_MODE"));

        // Configuration: two line controllers with the detectors each reports, the segments, the
        // detector group, the LIP input, the outputs and the inputs of config.xml.
        var units = new List<dralaria.primitives.dto.meta.Unit>();
        await foreach (var (_, unit) in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(unit);
        int count(string type) => units.Count(u => u.InternalType == "DRALARIA_PERIDECT_PLUS_" + type);
        Assert.Equal([2, 6, 2, 1, 1, 2, 2], new[] { "LINE_CONTROLLER", "DETECTOR", "SEGMENT", "DETECTOR_GROUP", "LIP_INPUT", "OUTPUT", "INPUT" }.Select(count));
        _ = _driver.PostInitialize(Root).AsTask();
        var detector1 = await uid("Detector (D 1)");
        var detector2 = await uid("Detector (D 2)");
        var north = await uid("Segment (D 1 - D 2)");
        await waitStates(detector2, s => s.Contains("ARM") && s.Contains("NORMAL"));

        // An alarm on the device reaches the detector and the segment that holds it; with
        // manual_reset the alarm stays after the device clears it, until RESET_ALARM.
        _device.Command("alarm 2 1");
        await waitStates(detector2, s => s.Contains("ALARM1"));
        await waitStates(north, s => s.Contains("ALARM1"));
        _device.Command("clear 2");
        var requests = _device.Requests;
        while (_device.Requests < requests + 6) await Task.Delay(100);
        Assert.Contains("ALARM1", await waitStates(detector2, _ => true));
        Assert.Equal("CMND_EXECUTED", (await perform(detector2, "RESET_ALARM")).Id);
        await waitStates(north, s => !s.Contains("ALARM1"));

        // A segment is disarmed with its last armed detector and armed with its last disarmed one.
        await perform(detector1, "DISARM");
        Assert.Contains("ARM", await waitStates(north, _ => true));
        await perform(detector2, "DISARM");
        await waitStates(north, s => s.Contains("DISARM"));
        await perform(detector1, "ARM");
        Assert.Contains("DISARM", await waitStates(north, _ => true));
        await perform(detector2, "ARM");
        await waitStates(north, s => s.Contains("ARM"));

        // Outputs and mode are commands to the device, read back by the next poll.
        var output2 = await uid("Output (2)");
        Assert.Equal("CMND_EXECUTED", (await perform(output2, "SET_OUTPUT")).Id);
        Assert.True(_device.Outputs[1]);
        await waitStates(output2, s => s.Contains("ON"));
        await perform(output2, "CLEAR_OUTPUT");
        Assert.False(_device.Outputs[1]);
        await perform(Root, "SET_WORKING_SLAVE_MODE");
        Assert.Equal(2, _device.Mode);
        await waitStates(Root, s => s.Contains("WORKING_SLAVE_MODE") && !s.Contains("WORKING_MASTER_MODE"));
        Assert.Equal("CMND_EXECUTED", (await perform(Root, "SYNC_TIME")).Id);
        await Assert.ThrowsAnyAsync<Exception>(() => perform(Root, "ARM"));

        // Settings with another RTU key reconnect with it; the controller refuses its signature.
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["rtu_key"] = "0000-0000-0000-0000-0000-0000-0000-0000" }), _cts.Token);
        for (var i = 0; !_messages.OfType<IEvent>().Any(e => e.Id == "ERROR" && e.Description == "Unauthorized"); i++, await Task.Delay(100))
            Assert.True(i < 600);
        await waitStates(Root, s => s.Contains("DISCONNECTED"));
    }

    [Fact]
    public async Task First_cached_settings_reads_at_once_create_the_database_once()
    {
        // After a download the new lifecycle's first read meets the one before it still polling;
        // each context creates the schema, so both must run under the repository's lock.
        var repository = Provider.GetRequiredService<IDriverContext>().GetService<IPeridectPlusRepository>();
        await Task.WhenAll(Enumerable.Range(0, 8).Select(i => Task.Run(async () => await repository.GetCachedSettings("DRALARIA_PERIDECT_PLUS_DETECTOR", $"{Root}/{i}", _cts.Token))));
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new PeridectPlusDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }

    [Fact]
    public async Task A_silent_address_stays_disconnected_and_its_download_fails()
    {
        await start("127.0.0.9");
        await waitStates(Root, s => s.Contains("DISCONNECTED"));
        await Assert.ThrowsAnyAsync<Exception>(async () =>
        {
            await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { }
        });
        // A detector whose line controller is not active refuses to be disarmed.
        var factory = Provider.GetRequiredService<IDriverContext>().GetService<IEnumerable<IUnitFactory>>().Single(f => f.ServiceOwner == "DRALARIA_PERIDECT_PLUS");
        IUnit unit(string type) => factory.CreateUnit($"{Root}/{type}.0", "DRALARIA_PERIDECT_PLUS_" + type, type, new IxrarenSettings<object>(new Dictionary<string, object> { ["address"] = 1 }));
        var line = unit("LINE_CONTROLLER");
        line.AddChild(unit("DETECTOR"));
        await _driver.CreateUnits(Root, [line], _cts.Token);
        var result = await perform($"{Root}/DETECTOR.0", "DISARM");
        Assert.Equal("CMND_FAILED", result.Id);
    }

    [Fact]
    public async Task Requests_are_signed_with_the_rtu_key_and_carry_their_argument_in_base64()
    {
        _device.Start();
        var context = Provider.GetRequiredService<IDriverContext>();
        var factory = context.GetService<IPeridectPlusApiFactory>();
        using var api = factory.GetPeridectPlusApi(new RootSettings("127.0.0.1", RtuKey));
        Assert.True((await api.GetVersion(_cts.Token)).Success);

        // A time goes as Unix seconds and an output mask with each byte's bits reversed, so output
        // 10 is the device's bit 9.
        var time = new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        await api.SetTime(time, _cts.Token);
        Assert.InRange((await api.GetTime(_cts.Token)).Data, time, time.AddSeconds(30));
        var mask = new BitArray(128);
        mask.Set(9, true);
        await api.SetOutput(mask, _cts.Token);
        Assert.Equal([9], Enumerable.Range(0, 128).Where(i => _device.Outputs[i]));

        // The status block: the detectors of each line, both lines active, the second one slave.
        var state = (await api.GetState(_cts.Token)).Data!;
        Assert.Equal([4, 2], state.LcpDspCount);
        Assert.True(state.Errors.Lcp.All(l => l.Active) && state.LcpStatus[1].IsSlave && !state.LcpStatus[0].IsSlave);
        Assert.Equal(6, state.SensorsAnalog.Count(x => x != 0xFF));
        Assert.True(state.Outputs[9]);
        // Nothing changed after a moment: the device answers 304 and the result fails.
        Assert.False((await api.GetStateAfter(DateTime.UtcNow.AddMinutes(1), _cts.Token)).Success);

        using var wrong = factory.GetPeridectPlusApi(new RootSettings("127.0.0.1", "0000-0000-0000-0000-0000-0000-0000-0000"));
        var refused = await Assert.ThrowsAsync<HttpRequestException>(() => wrong.GetVersion(_cts.Token));
        Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);

        // An address or RTU key out of shape is refused before any request.
        var localizer = context.GetService<IStringLocalizer<PeridectPlusDriver>>();
        var settings = new IxrarenSettings<object>(new Dictionary<string, object> { ["ip_address"] = "127.0.0.256", ["rtu_key"] = "7ZX4-91QM" });
        Assert.Throws<CoreException>(() => settings.GetValidated<string>("ip_address", localizer));
        Assert.Throws<CoreException>(() => settings.GetValidated<string>("rtu_key", localizer));
    }
}
