using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using dralaria.driver.rbcr.services;
using dralaria.lib.core.module.containers;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using RbcrPanel;
using MetaUnit = dralaria.primitives.dto.meta.Unit;

/// <summary>
/// Joins the module as the host does (its IDiModule over the core services, the controller found by
/// its service owner) against the panel stand-in served on a listener the test holds on 127.0.0.1.
/// </summary>
public sealed class DriverHost : IAsyncDisposable
{
	public const string Uid = "dev1";
	public readonly Panel Panel = new();
	public readonly IDeviceController Controller;
	public readonly IFactory Factory;
	public readonly ConcurrentQueue<IIxrarenModel> Bus = new();
	/// <summary>
	/// Incremented with Interlocked by the accept loop; tests poll it to see that the driver has
	/// connected.
	/// </summary>
	public int Connections;
	readonly TcpListener _listener = new(IPAddress.Loopback, 0);
	readonly ServiceProvider _provider;
	readonly CancellationTokenSource _stop = new();

	/// <summary>
	/// The listener binds port 0, so the real port is known only once it has started; Settings uses
	/// this port by default.
	/// </summary>
	public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

	public DriverHost()
	{
		// Start must come before Port is read, and the accept loop runs unawaited for the host's
		// whole lifetime.
		_listener.Start();
		_ = acceptAsync();
		var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
		{
			["IxrarenChannel:ChannelCapacity"] = "10000",
			["dralaria.driver.rbcr:UseNamesOnReading"] = "true"
		}).Build();
		var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
		services.ConfigureCoreDralariaServices(config);
		new RBCRDI().ConfigureServices(services, config);
		_provider = services.BuildServiceProvider();
		var context = _provider.GetRequiredService<IDriverContext>();
		context.SetContextUID("test");
		Controller = context.GetDeviceControllerByOwner(RBCR.SERVICE_OWNER);
		Factory = _provider.GetRequiredService<IFactory>();
	}

	async Task acceptAsync()
	{
		try
		{
			while (true)
			{
				// Waits on the stop token, so cancelling in DisposeAsync ends the loop through an
				// exception that the catch below absorbs.
				var client = await _listener.AcceptTcpClientAsync(_stop.Token);
				Interlocked.Increment(ref Connections);
				// Each connection gets its own Session, but all of them share Panel, so a state
				// set by a test is seen on every connection.
				_ = Task.Run(() => new Session(Panel, client.GetStream()).RunAsync(_stop.Token));
			}
		}
		catch (Exception) { }
	}

	public Dictionary<string, object> Settings(int? port = null) =>
		new() { ["channel_itf"] = "ETH", ["channel_eth_ip"] = "127.0.0.1", ["channel_eth_port"] = port ?? Port };

	/// <summary>Creates the device and starts its link, as CreateDevice does.</summary>
	public async Task StartAsync(Dictionary<string, object>? settings = null)
	{
		var bus = Factory.CreateDataBus<IIxrarenModel>();
		// Copies every bus message into Bus so that WaitFor can search them later; the pump stops
		// with the stop token.
		_ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_stop.Token)) Bus.Enqueue(m); });
		await Controller.Activate(Uid, bus, new IxrarenSettings<object>(settings ?? Settings()), default);
		await Controller.PostInitialize(Uid);
	}

	/// <summary>Downloads the configuration and starts the link again, as DownloadConfiguration does.</summary>
	public async Task<List<MetaUnit>> DownloadAsync()
	{
		var units = new List<MetaUnit>();
		await foreach (var (_, unit) in Controller.DownloadConfiguration(Uid, default))
			units.Add(unit);
		await Controller.PostInitialize(Uid);
		// Units come back as a tree, and flatten lists each one before its children: a PPK holding
		// an area that holds a sensor link yields PPK, area, link.
		return flatten(units).ToList();
	}

	static IEnumerable<MetaUnit> flatten(IEnumerable<MetaUnit> units) => units.SelectMany(u => flatten(u.Units).Prepend(u));

	/// <summary>
	/// First throws when the unit has no property with that id; the value is turned into text by
	/// string interpolation.
	/// </summary>
	public static string Property(MetaUnit unit, string id) => $"{unit.Properties.First(p => p.Id == id).Value}";

	public static IxrarenAction Act(string uid, string id) => new(uid, id, new IxrarenSettings<object>());

	public static async Task Until(Func<bool> condition)
	{
		// Polls every 50 ms and throws TimeoutException once 60 s have passed.
		for (var until = DateTime.UtcNow.AddSeconds(60); !condition(); await Task.Delay(50))
			if (DateTime.UtcNow > until)
				throw new TimeoutException();
	}

	public async Task<T> WaitFor<T>(Func<T, bool> match) where T : class
	{
		T? found = null;
		// Searches the whole queue on every poll, so a message that arrived before the call also
		// matches, even one from an earlier test on the same host.
		await Until(() => (found = Bus.OfType<T>().FirstOrDefault(match)) != null);
		return found!;
	}

	public Task<IEvent> EventAsync(string id, string uid) => WaitFor<IEvent>(e => e.Id == id && e.Uid == uid);

	/// <summary>Waits until the unit's active states are the expected ones, and gives the last seen.</summary>
	public async Task<string[]> StatesAsync(string uid, params string[] expected)
	{
		for (var until = DateTime.UtcNow.AddSeconds(60); ; await Task.Delay(50))
		{
			// States are sorted by id, so the expected ids must be passed in sorted order.
			var states = (await Controller.GetCurrentStates(uid)).Select(s => s.Id).Order().ToArray();
			// On timeout the last states seen are returned rather than thrown, so the caller's
			// Assert.Equal shows what was actually there.
			if (states.SequenceEqual(expected) || DateTime.UtcNow > until)
				return states;
		}
	}

	public async ValueTask DisposeAsync()
	{
		// Cancelling first stops the sessions, the accept loop and the bus pump before the
		// controller and the container go away.
		_stop.Cancel();
		Controller.Dispose();
		_listener.Stop();
		await _provider.DisposeAsync();
	}
}
