using System.Net;
using System.Net.Sockets;
using System.Text;
using dralaria.driver.satel2.module.service;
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
  public const string Uid = "satel1";
  public const string Settings = """{ "IxrarenChannel": { "ChannelCapacity": 10000 }, "dralaria.driver.satel2": {} }""";

  public readonly Panel Panel = new("1234");
  public readonly IDeviceController? Driver;
  public readonly IDataBus<IIxrarenModel> Bus;
  readonly TcpListener _listener = new(IPAddress.Loopback, 0);

  public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

  public DriverHost(string settings = Settings)
  {
    _listener.Start();
    _ = acceptAsync();
    var config = new ConfigurationBuilder().AddJsonStream(new MemoryStream(Encoding.UTF8.GetBytes(settings))).Build();
    var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
    services.ConfigureCoreDralariaServices(config);
    new LibDriverDi().ConfigureServices(services, config);
    new Satel2Di().ConfigureServices(services, config);
    var provider = services.BuildServiceProvider();
    var context = provider.GetRequiredService<IDriverContext>();
    context.SetContextUID("test");
    Driver = context.GetDeviceControllerByOwner("SATEL2");
    Bus = provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
  }

  async Task acceptAsync()
  {
    while (true)
    {
      var client = await _listener.AcceptTcpClientAsync();
      _ = Task.Run(() => Session.RunAsync(Panel, client));
    }
  }

  public Dictionary<string, object> PanelSettings(string password = "1234") =>
    new() { ["ip"] = "127.0.0.1", ["port_tcp"] = Port, ["password"] = password };

  /// <summary>
  /// Creates the device and starts its work cycle, as CreateDevice does, and waits for the panel's type.
  /// </summary>
  public async Task StartAsync(Dictionary<string, object> settings)
  {
    await Driver!.Activate(Uid, Bus, new IxrarenSettings<object>(settings), default);
    _ = Driver.PostInitialize(Uid);
    if (settings["port_tcp"] is int port && port == Port)
      await EventAsync("TYPE_OBJ");
  }

  /// <summary>
  /// Downloads the panel's tree and, as a change of the device's settings does, starts the cycle
  /// again over the units.
  /// </summary>
  public async Task<List<(string parent, string uid, string type)>> DownloadAsync()
  {
    var units = new List<(string, string, string)>();
    await foreach (var (parent, unit) in Driver!.DownloadConfiguration(Uid, default))
      if (parent != "" && unit.Uid != Uid)
        units.Add((parent, unit.Uid, unit.InternalType));
    await Driver.ApplySettings(Uid, new IxrarenSettings<object>(new Dictionary<string, object> { ["inherit_arm"] = true }), default);
    await EventAsync("TYPE_OBJ");
    return units;
  }

  public static IxrarenAction Act(string uid, string id) => new(uid, id, new IxrarenSettings<object>());

  public async Task<IEvent> EventAsync(string id, string uid = Uid)
  {
    using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
    await foreach (var item in Bus.ReadAll(cts.Token))
      if (item is IEvent e && e.Id == id && e.Uid == uid)
        return e;
    throw new TimeoutException(id);
  }

  /// <summary>
  /// Waits until the unit's active states hold the expected one, and gives the last seen.
  /// </summary>
  public async Task<string[]> StatesAsync(string uid, string expected)
  {
    for (var until = DateTime.UtcNow.AddSeconds(60); ; await Task.Delay(50))
    {
      var states = (await Driver!.GetCurrentStates(uid)).Select(s => s.Id).Order().ToArray();
      if (states.Contains(expected) || DateTime.UtcNow > until)
        return states;
    }
  }

  public void Dispose()
  {
    Driver?.Dispose();
    _listener.Stop();
  }
}
