/*
 * Builds the metrics module over a test controller and context, feeds it one analog event and
 * collects gauges twice. The configuration defines one metric with two rules: an accessibility
 * rule for units of type "device", and an analog rule for units of type "sensor". The collector
 * reaches the controller through IDriverContext. The event observer keeps the analog value that
 * Collect later reports. Replacing controller.States between the two collections changes the
 * device's gauge while the sensor's value stays from the event.
 */
using System.Globalization;
using dralaria.lib.metrics.module.container;
using dralaria.lib.metrics.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.dto;
using dralaria.primitives.dto.meta;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.lib.metrics.Tests;

public class MetricsTests
{
    /// <summary>
    /// Only Uids, the identity members, GetElement by uid and GetCurrentStates return values. Every
    /// other member throws NotImplementedException, so the test fails if collection calls one of
    /// them.
    /// </summary>
    private sealed class Controller : IDeviceController
    {
        public IEnumerable<string> Uids => ["dev"];
        public string Brand => "b";
        public string Model => "m";
        public string Version => "1";
        /// <summary>
        /// This owner equals the metric's Devices Namespace, and Context.GetDeviceControllerByOwner
        /// only returns the controller on an exact match.
        /// </summary>
        public string ServiceOwner => "dralaria.driver.test";
        public string AsmName => "test";
        public Guid ServiceUid { get; } = Guid.NewGuid();
        /// <summary>
        /// A public mutable field, so the test can swap states between collections. Every uid gets
        /// the same states.
        /// </summary>
        public State[] States = [];

        /// <summary>
        /// The tree is one "device" root with one "sensor" child, and only the sensor carries
        /// _is_monitored = true.
        /// </summary>
        private static readonly Unit tree = new()
        {
            Uid = "dev", InternalType = "device",
            Units = [new Unit { Uid = "dev/sensor", InternalType = "sensor", Properties = [new Param { Id = "_is_monitored", Value = true }] }],
        };

        public ValueTask<Unit> GetElement(string uid, CancellationToken token = default) =>
            ValueTask.FromResult(uid == "dev" ? tree : tree.Units[0]);
        public ValueTask<State[]> GetCurrentStates(string uid, CancellationToken token = default) => ValueTask.FromResult(States);
        public Task Activate(string uid, IDataBus<IIxrarenModel> dataBus, ISettings ixrarenSettings, CancellationToken token) => throw new NotImplementedException();
        public Task CreateUnits(string ownerUid, IEnumerable<IUnit> units, CancellationToken token) => throw new NotImplementedException();
        public Task DeleteUnit(string uid, CancellationToken token) => throw new NotImplementedException();
        public Task ApplySettings(string uid, ISettings settings, CancellationToken token) => throw new NotImplementedException();
        public Task<IMessage> PerformAction(IAction action, CancellationToken token) => throw new NotImplementedException();
        public IAsyncEnumerable<(string, Unit)> DownloadConfiguration(string uid, CancellationToken token) => throw new NotImplementedException();
        public IAsyncEnumerable<ConfigProgress> UploadConfiguration(string uid, CancellationToken token) => throw new NotImplementedException();
        public ValueTask PostInitialize(string uid, CancellationToken token = default) => throw new NotImplementedException();
        public ValueTask<Unit> GetElement(Predicate<IUnit> predicate, CancellationToken token = default) => throw new NotImplementedException();
        public ValueTask<Unit[]> GetElementFactories(string uid, CancellationToken token = default) => throw new NotImplementedException();
        public void Dispose() { }
    }

    /// <summary>
    /// Every uid lookup returns the one controller, and GetService always returns default, so
    /// nothing else is resolved through this context.
    /// </summary>
    private sealed class Context(IDeviceController controller) : IDriverContext
    {
        public IDeviceController? GetDeviceController(string uid) => controller;
        public IDeviceController? GetDeviceControllerByOwner(string serviceOwner) => serviceOwner == controller.ServiceOwner ? controller : null;
        public string ContextUID => "ctx";
        public CultureInfo Culture => CultureInfo.InvariantCulture;
        public string AsmName => "ctx";
        public Guid ServiceUid => Guid.Empty;
        public void SetCulture(CultureInfo cultureInfo) { }
        public void SetContextUID(string uid) { }
        public void EndContext() { }
        public IDeviceController? GetDeviceControllerByAsm(string asmName) => null;
        public IDeviceController? GetDeviceController(string vendor, string model, string version) => null;
        public IEnumerable<IDeviceController> GetDeviceControllers() => [controller];
        public T? GetService<T>() => default;
        public T? GetService<T>(string serviceKey) => default;
        public void SetAccountManagerNode(string nodeName) { }
        public string GetAccountManagerNode() => "";
        public string GetSelfNode() => "";
    }

    [Fact]
    public async Task Collect_GivesAccessibilityAndMonitoredAnalogGauges()
    {
        // Metric 0 has one device namespace with two unit rules. Rule 0 treats the "online" state
        // as available and "offline" as unavailable. Rule 1 takes the analog value of
        // "temperature" events from their "value" setting and copies the "scale" setting into a
        // label.
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["Metrics:0:Name"] = "unit_metric", ["Metrics:0:Help"] = "help",
            ["Metrics:0:Devices:0:Namespace"] = "dralaria.driver.test",
            ["Metrics:0:Devices:0:Units:0:InternalType"] = "device",
            ["Metrics:0:Devices:0:Units:0:AccessibilityOptions:Available:0"] = "online",
            ["Metrics:0:Devices:0:Units:0:AccessibilityOptions:Unavailable:0"] = "offline",
            ["Metrics:0:Devices:0:Units:1:InternalType"] = "sensor",
            ["Metrics:0:Devices:0:Units:1:AnalogValueOptions:Id"] = "temperature",
            ["Metrics:0:Devices:0:Units:1:AnalogValueOptions:ValueSettingId"] = "value",
            ["Metrics:0:Devices:0:Units:1:AnalogValueOptions:Labels:0"] = "scale",
        }).Build();
        // The first collection sees only "online", so the device's gauge should be 1.
        var controller = new Controller { States = [new State("online", "", 0)] };
        var services = new ServiceCollection().AddLogging().AddSingleton<IDriverContext>(new Context(controller));
        services.ConfigureMetricServices(configuration);
        var provider = services.BuildServiceProvider();
        var sensor = new IxrarenUnit("dev/sensor", "sensor", "s", UnitType.Sensor);
        var settings = new Dictionary<string, object> { ["value"] = 21.5, ["scale"] = "C" }.CreateSettings();
        // The observer receives the event before Collect runs. Its value 21.5 and scale "C" are
        // what the sensor's gauge is expected to report.
        await provider.GetRequiredService<IMetricEventObserver>().OnEvent(sensor.CreateEvent("temperature", "t", "", settings), CancellationToken.None);

        var online = (await provider.GetRequiredService<IMetricCollector>().Collect(CancellationToken.None)).Gauges;
        // With both "online" and "offline" present, the device's gauge is 0. The unavailable state
        // wins over the available one.
        controller.States = [new State("online", "", 0), new State("offline", "", 0)];
        var offline = (await provider.GetRequiredService<IMetricCollector>().Collect(CancellationToken.None)).Gauges;

        Assert.Equal(1, online.Single(g => g.Uid == "dev").Value);
        Assert.Equal(0, offline.Single(g => g.Uid == "dev").Value);
        // The analog gauge is reported under the sensor's uid, with the event's setting as its
        // label.
        var analog = online.Single(g => g.Uid == "dev/sensor");
        Assert.Equal(21.5, analog.Value);
        Assert.Equal("C", analog.Labels["scale"]);
    }
}
