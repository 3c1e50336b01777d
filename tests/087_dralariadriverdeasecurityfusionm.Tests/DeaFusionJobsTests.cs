/*
 * Runs the DEA Security Fusion module with the host's registrations, through IDeviceController,
 * against a Panel double listening on loopback. It also covers two cases that need no link:
 * registration without a settings section, and how Line and Input map their inputs to states.
 * start follows a fixed order: activate the root with one controller and a 200 ms state poll, run
 * PostInitialize, and download the root so the controller unit exists. Only then does it apply the
 * controller's address, the panel's port and the password. A background task copies bus messages
 * into _messages and is stopped through _cts, while waitStates and waitEvent poll for up to a
 * minute.
 */
using System.Collections.Concurrent;
using dralaria.driver.dea_security_fusion.module.impl.Entities;
using dralaria.driver.dea_security_fusion.module.impl.Enums;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace dralaria.driver.dea_security_fusion.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController and the map library's
/// stand-in against the controller stand-in listening on 127.0.0.1. The library is one per process,
/// so the tests share one class and run one after the other.
/// </summary>
public class DeaFusionJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Cancelled in DisposeAsync to end the background bus reader started in start. It is also the
    /// token passed to every driver call.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    private readonly Panel _panel = new("secret", 2);
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private const string Root = "fusion1";
    private const string Controller = Root + "/DEA_SECURITY_FUSION_CONTROLLER.0";

    public Task InitializeAsync()
    {
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // The driver library's resource file is expected beside the binaries. An empty <root/>
        // document is written when it is missing, so the path always exists.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        // An empty value still makes the section exist. As the last test shows, the module's
        // registration depends on that section.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.dea_security_fusion"] = "",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new DeaSecurityFusionDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // Looked up by the root's owner type after the context UID has been set.
        _driver = context.GetDeviceControllerByOwner("DEA_SECURITY_FUSION_ROOT");
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _cts.Cancel();
        await _provider.DisposeAsync();
    }

    private async Task start(string password)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>();
        // Creates one controller under the root and polls its states every 200 ms.
        settings.Set("controllers_to_create", 1);
        settings.Set("state_polling_time_in_ms", 200);
        await _driver.Activate(Root, bus, settings, _cts.Token);
        await _driver.PostInitialize(Root);
        // Downloading the root is what creates the controller unit, so it must run before
        // ApplySettings can address Controller.
        await download(Root);
        await _driver.ApplySettings(Controller, new IxrarenSettings<object>(new Dictionary<string, object>
        {
            ["ip_address"] = "127.0.0.1", ["port"] = _panel.Listen(0), ["password"] = password, ["input_to_create"] = 1,
        }), _cts.Token);
    }

    private async Task<string[]> download(string uid)
    {
        var units = new List<string>();
        // Keeps only each unit's InternalType, which is all the tests compare.
        await foreach (var (_, unit) in _driver.DownloadConfiguration(uid, _cts.Token)) units.Add(unit.InternalType);
        return units.ToArray();
    }

    private async Task<string[]> waitStates(string uid, Func<string[], bool> until)
    {
        string[] states = [];
        // Makes up to 600 checks 100 ms apart. The last states read are kept for the timeout
        // message.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (until(states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    private async Task waitEvent(string id, string uid)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().Any(e => e.Id == id && e.Uid == uid)) return;
        throw new TimeoutException(id);
    }

    [Fact]
    public async Task Jobs_run_against_the_controller_stand_in()
    {
        await start("secret");
        // LINK_SET on the controller must appear before its own download is attempted. With the
        // wrong password the controller shows LINK_LOST instead.
        await waitStates(Controller, s => s.Contains("LINK_SET"));
        // The linked controller's download brings its input and a line for each of its zones.
        var units = await download(Controller);
        Assert.Equal(2, units.Count(x => x == "DEA_SECURITY_FUSION_LINE"));
        Assert.Equal(1, units.Count(x => x == "DEA_SECURITY_FUSION_INPUT"));
        // As the host does after a download, the device starts again over its new units.
        await _driver.PostInitialize(Root);
        // The line is chosen by its device_number setting of 2, the same number the later alarm
        // and the zone mode check use on the panel.
        var line = (await _driver.GetElement(u => u.InternalType == "DEA_SECURITY_FUSION_LINE" && u.Settings.Get("device_number", 0) == 2))!.Uid;
        var input = (await _driver.GetElement(u => u.InternalType == "DEA_SECURITY_FUSION_INPUT"))!.Uid;
        await waitStates(line, s => s.Contains("NORMAL") && s.Contains("MODE_ACTIVATE"));

        // A zone's alarm and an input raised on the controller reach the module stream.
        _panel.Input(["alarm", "2"]);
        // The alarm raised for zone 2 on the panel must come back as an ALARM event on that line.
        await waitEvent("ALARM", line);
        _panel.Input(["input", "0", "1"]);
        await waitStates(input, s => s.Contains("ON"));

        // Actions change the controller's zone mode and outputs, and come back as states.
        Assert.Equal("CMD_DONE", (await _driver.PerformAction(new IxrarenAction(line, "DEACTIVATE", null!), _cts.Token)).Id);
        await waitStates(line, s => s.Contains("MODE_DEACTIVATE"));
        Assert.Equal(2, _panel.Zones[2].Mode);
        await _driver.PerformAction(new IxrarenAction(input, "TURN_OFF", null!), _cts.Token);
        await waitStates(input, s => s.Contains("OFF"));
        // Once the input reads OFF, the panel's Io is back at 0.
        Assert.Equal(0, _panel.Io);
    }

    [Fact]
    public async Task A_wrong_password_leaves_the_controller_without_link()
    {
        await start("wrong");
        await waitStates(Controller, s => s.Contains("LINK_LOST"));
        // Without a link, the controller's download brings no lines.
        Assert.DoesNotContain("DEA_SECURITY_FUSION_LINE", await download(Controller));
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new DeaSecurityFusionDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        // An empty configuration leaves the collection with no registrations at all, not even the
        // module's own services.
        Assert.Empty(services);
    }

    [Fact]
    public void A_kept_alarm_stays_until_cleared_and_levels_add_their_state()
    {
        // ResetAlarm keeps an alarm latched: ALARM is still reported after the status returns to
        // normal.
        var line = new Line(new FusionRoot()) { ResetAlarm = true, IsConnected = true };
        line.Status = TDeaMapZoneState.dzsAlarm;
        line.Status = TDeaMapZoneState.dzsNormal;
        Assert.True(line.GetCurrentStatesDictionary()["ALARM"]);
        // A LineStatusLevel of 9 adds CUT_ALARM on top of the zone status.
        line.LineStatusLevel = 9;
        Assert.True(line.GetCurrentStatesDictionary()["CUT_ALARM"]);

        // Reversed, an input's on signal reads as the alarm of a normal/alarm input.
        var input = new Input(new FusionRoot()) { NotificationType = NotificationTypeEnum.NormalAlarm, ReverseStates = true, IsConnected = true };
        input.IsOnState = true;
        Assert.True(input.GetCurrentStatesDictionary()["ALARM"]);
    }
}
