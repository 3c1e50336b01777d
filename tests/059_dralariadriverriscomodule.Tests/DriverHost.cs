/*
 * Runs the module inside a service container built the way the host builds it, and points it at a
 * loopback listener where every accepted connection is served by a Session over the one shared
 * Panel. The constructor has to run first: it starts the listener, registers the core,
 * driver-library and module services, and looks up the controller and bus. StartAsync then
 * activates the device, stores its units and starts the work cycle in the background. EventAsync
 * and StatesAsync let tests wait on the bus and on current states, and Dispose stops the driver
 * before closing the listener.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using dralaria.driver.risco.module.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

/// <summary>
/// Joins the module as the host does, with the host's plainest section for it, against the panel
/// stand-in listening on 127.0.0.1.
/// </summary>
sealed class DriverHost : IDisposable
{
  public const string Uid = "risco1";
  /// <summary>
  /// The module's section is present but empty; a section missing altogether leaves Driver null, as
  /// the registration test shows.
  /// </summary>
  public const string Settings = """{ "IxrarenChannel": { "ChannelCapacity": 10000 }, "dralaria.driver.risco": {} }""";

  /// <summary>
  /// The first value matches the access code that StartAsync sends by default; the tests that use
  /// access code 1 get the error answer N04 instead.
  /// </summary>
  public readonly Panel Panel = new(1234, 4321);
  public readonly IDeviceController? Driver;
  public readonly IDataBus<IIxrarenModel> Bus;
  /// <summary>
  /// Port 0 makes the system pick a free port, so several hosts can run at once; Port reads the
  /// chosen one back.
  /// </summary>
  readonly TcpListener _listener = new(IPAddress.Loopback, 0);
  readonly IFactory _factory;

  public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

  public DriverHost(string settings = Settings)
  {
    _listener.Start();
    // Not awaited. The accept loop runs until Stop makes AcceptTcpClientAsync throw, and each
    // client gets its own Session task, so sessions run in parallel against the same Panel.
    _ = acceptAsync();
    var config = new ConfigurationBuilder().AddJsonStream(new MemoryStream(Encoding.UTF8.GetBytes(settings))).Build();
    var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
    services.ConfigureCoreDralariaServices(config);
    new LibDriverDi().ConfigureServices(services, config);
    new RISCODI().ConfigureServices(services, config);
    var provider = services.BuildServiceProvider();
    var context = provider.GetRequiredService<IDriverContext>();
    context.SetContextUID("test");
    // Null when the configuration has no section for the module, so callers use Driver! only after
    // building with a section.
    Driver = context.GetDeviceControllerByOwner("AX_RISCO_DEVICE");
    _factory = provider.GetRequiredService<IFactory>();
    // One bus serves both the activation and the reads in EventAsync.
    Bus = _factory.CreateDataBus<IIxrarenModel>();
  }

  async Task acceptAsync()
  {
    while (true)
    {
      var client = await _listener.AcceptTcpClientAsync();
      _ = Task.Run(() => new Session(Panel, client).RunAsync());
    }
  }

  /// <summary>
  /// For example, Unit("AX_RISCO_ZONE", 3) gives uid "risco1/AX_RISCO_ZONE3", name "AX_RISCO_ZONE
  /// 3", and settings with number 3.
  /// </summary>
  public IUnit Unit(string type, int number) =>
    _factory.CreateUnit("AX_RISCO_DEVICE", $"{Uid}/{type}{number}", $"{type} {number}", type,
                        new IxrarenSettings<object>(new Dictionary<string, object> { ["number"] = number }));

  /// <summary>
  /// Creates the device and its stored units and starts its work cycle, as CreateDevice does.
  /// </summary>
  public async Task StartAsync(Dictionary<string, object>? settings = null, params IUnit[] units)
  {
    // By default the device targets this host's own listener.
    settings ??= new() { ["device_ip"] = "127.0.0.1", ["device_port"] = Port, ["device_access_code"] = 1234 };
    await Driver!.Activate(Uid, Bus, new IxrarenSettings<object>(settings), default);
    await Driver.CreateUnits(Uid, units, default);
    // Not awaited, so the work cycle keeps running while the test continues; callers wait for
    // CONNECTED instead.
    _ = Driver.PostInitialize(Uid);
  }

  public static IxrarenAction Act(string uid, string id) => new(uid, id, new IxrarenSettings<object>());

  public async Task<IEvent> EventAsync(string id, string uid = Uid)
  {
    using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
    // The 60-second token bounds the read. The TimeoutException is reached only if the enumeration
    // ends without a match.
    await foreach (var item in Bus.ReadAll(cts.Token))
      if (item is IEvent e && e.Id == id && e.Uid == uid)
        return e;
    throw new TimeoutException(id);
  }

  /// <summary>
  /// Waits until the unit's active states are the expected ones, and gives the last seen.
  /// </summary>
  public async Task<string[]> StatesAsync(string uid, params string[] expected)
  {
    // Polls every 50 ms. expected has to be passed in sorted order because the states are ordered
    // before the comparison. After 60 seconds the last states seen are returned, so the caller's
    // Assert.Equal shows them rather than a timeout.
    for (var until = DateTime.UtcNow.AddSeconds(60); ; await Task.Delay(50))
    {
      var states = (await Driver!.GetCurrentStates(uid)).Select(s => s.Id).Order().ToArray();
      if (states.SequenceEqual(expected) || DateTime.UtcNow > until)
        return states;
    }
  }

  public void Dispose()
  {
    Driver?.Dispose();
    _listener.Stop();
  }
}
