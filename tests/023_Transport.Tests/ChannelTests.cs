/*
 * Checks how the channel driver, run through the shared DriverHost, handles a configuration given
 * as JSON and settings that are wrong, unreachable or silent. The first test starts the host with
 * cfg_json added to its usual settings and downloads the unit tree. The second test applies
 * settings in turn: an invalid address, then a refusing port, then a listener that accepts but
 * never answers, and finally the host's own endpoint, checking the channel's state at each step.
 */
using System.Net;
using System.Net.Sockets;
using dralaria.primitives.poco;

/// <summary>
/// The channel's own branches: a configuration given as cfg_json, and the mistakes a device's
/// settings can hold.
/// </summary>
public class ChannelTests
{
	/// <summary>
	/// Box, Box, RingUPSmodule, then an Areas group and an Inputs group; the Mystery entry with
	/// type number 99 yields no unit, since the expected type list below has exactly five entries.
	/// </summary>
	const string Config = """
		{"subUnits":[{"subUnitTypeName":"_Box","subUnitTypeSubNumber":0,"subUnitsOfThisType":[
		 {"typeName":"_Box","typeNum":0,"sun":1,"subUnits":[{"subUnitTypeName":"_Module","subUnitTypeSubNumber":0,"subUnitsOfThisType":[
		  {"typeName":"RingUPSmodule","typeNum":2,"sun":1,"subUnits":[
		   {"subUnitTypeName":"Areas","subUnitTypeSubNumber":3,"subUnitsOfThisType":[
		    {"typeName":"FireArea","typeNum":22,"sun":1,"config":{"name":"Склад"},"subUnits":[]},
		    {"typeName":"Mystery","typeNum":99,"sun":2,"subUnits":[]}]},
		   {"subUnitTypeName":"Inputs","subUnitTypeSubNumber":5,"subUnitsOfThisType":[
		    {"typeName":"FireSensorLink","typeNum":34,"sun":1,"config":{"unitID":"01030103001B"},"subUnits":[]}]}]}]}]}]}]}
		""";

	[Fact]
	public async Task A_configuration_given_as_cfg_json_builds_the_tree_with_its_names()
	{
		await using var host = new DriverHost();
		Assert.NotNull(host.Controller);
		// Adds cfg_json to the host's usual settings, so the tree comes from Config rather than
		// from the device.
		await host.StartAsync(new(host.Settings()) { ["cfg_json"] = Config });
		var units = await host.DownloadAsync();

		// Order() sorts the internal types, so the check does not depend on the order in which
		// units are downloaded.
		Assert.Equal(["AX_RBCR_CHANNEL", "AX_RBCR_FIRE_AREA", "AX_RBCR_FIRE_SENSOR_LINK", "AX_RBCR_PPK", "AX_RBCR_RING_MODULE"], units.Select(u => u.InternalType).Order());
		var area = units.Single(u => u.InternalType == "AX_RBCR_FIRE_AREA");
		// A configured area name is joined with the unit's objid property by one space.
		Assert.Equal("Склад " + DriverHost.Property(area, "objid"), area.DisplayName);
		Assert.Equal("rbcr_hd", DriverHost.Property(units.Single(u => u.InternalType == "AX_RBCR_FIRE_SENSOR_LINK"), "_marker"));
	}

	[Fact]
	public async Task Mistaken_settings_give_their_errors_and_new_settings_move_the_link()
	{
		await using var host = new DriverHost();
		// An IP of "abc" cannot be parsed, so the channel reports a SYS_INFO event on its own uid
		// instead of connecting.
		await host.StartAsync(new() { ["channel_eth_ip"] = "abc", ["channel_eth_port"] = host.Port });
		Assert.Equal("Bad network settings (ip or port)", (await host.EventAsync("SYS_INFO", DriverHost.Uid)).Description);

		// Bound without listening, the port refuses connections, and no other listener takes it meanwhile.
		using var closed = new Socket(SocketType.Stream, ProtocolType.Tcp);
		// Port 0 lets the system choose a free port, which is read back on the next line.
		closed.Bind(new IPEndPoint(IPAddress.Loopback, 0));
		var port = ((IPEndPoint)closed.LocalEndPoint!).Port;
		await host.Controller.ApplySettings(DriverHost.Uid, new IxrarenSettings<object>(host.Settings(port)), default);
		Assert.Equal(["DISCONNECTED"], await host.StatesAsync(DriverHost.Uid, "DISCONNECTED"));
		// With no connection, the download returns a single unit.
		Assert.Single(await host.DownloadAsync());

		var silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		var accepted = new List<TcpClient>();
		// Accepts in a loop and never replies; once the listener is stopped, the pending accept
		// fails and the discarded task ends.
		_ = Task.Run(async () => { while (true) accepted.Add(await silent.AcceptTcpClientAsync()); });
		await host.Controller.ApplySettings(DriverHost.Uid, new IxrarenSettings<object>(host.Settings(((IPEndPoint)silent.LocalEndpoint).Port)), default);
		// More than one accepted connection means the channel connected again after the first link
		// stayed silent.
		await DriverHost.Until(() => accepted.Count > 1);
		silent.Stop();

		await host.Controller.ApplySettings(DriverHost.Uid, new IxrarenSettings<object>(host.Settings()), default);
		// Back on the host's own endpoint, at least one real connection must exist before the
		// state is read.
		await DriverHost.Until(() => host.Connections > 0);
		Assert.Equal(["NON_STATEFUL"], await host.StatesAsync(DriverHost.Uid, "NON_STATEFUL"));
	}
}
