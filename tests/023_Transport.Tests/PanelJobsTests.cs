using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces.messages;
using MetaUnit = dralaria.primitives.dto.meta.Unit;

/// <summary>
/// A device created on the panel stand-in and its configuration read from the panel once; the jobs
/// run on it.
/// </summary>
public sealed class DownloadedPanel : IAsyncLifetime
{
	public DriverHost Host { get; } = new();
	public List<MetaUnit> Units { get; private set; } = [];
	/// <summary>
	/// Single throws if no unit, or more than one, carries that display name.
	/// </summary>
	public string this[string name] => Units.Single(u => u.DisplayName == name).Uid;

	public async Task InitializeAsync()
	{
		await Host.StartAsync();
		Units = await Host.DownloadAsync();
	}

	public async Task DisposeAsync() => await Host.DisposeAsync();
}

public class PanelJobsTests(DownloadedPanel device) : IClassFixture<DownloadedPanel>
{
	readonly DriverHost _host = device.Host;

	[Fact]
	public async Task Download_reads_every_panel_unit_into_the_tree()
	{
		Assert.Equal(_host.Panel.Units.Count + 2, device.Units.Count);
		Assert.Equal("AX_RBCR_PPK", Assert.Single(await _host.Controller.GetElementFactories(DriverHost.Uid)).InternalType);
		var ism = device.Units.Single(u => u.DisplayName == "ППК1. АШ1.004 (ИСМ1)");
		Assert.Equal(["AX_RBCR_AL_ISM1_IN", "AX_RBCR_AL_ISM1_RELAY"], ism.Units.Select(u => u.InternalType).Order());
		var link = device.Units.Single(u => u.InternalType == "AX_RBCR_FIRE_SENSOR_LINK");
		Assert.Equal(("ТС ППК1.Область 1. АШ1.001 (ИР)", "rbcr_fsl", "1"), (link.DisplayName, DriverHost.Property(link, "_marker"), DriverHost.Property(link, "rbc_id")));
		Assert.Equal("ТС ППК1. Выход1", device.Units.Single(u => u.InternalType == "AX_RBCR_ANNUNCIATOR_LINK").DisplayName);
	}

	[Fact]
	public async Task Panel_states_and_events_reach_the_module_stream()
	{
		// The LINK_OK event is raised on the unit named ППК1. Области, not on the device root.
		var link = await _host.EventAsync("LINK_OK", device["ППК1. Области"]);
		Assert.Equal("Версия прошивки модуля: 261", link.Description);
		Assert.Equal(["STATE001"], await _host.StatesAsync(device["ППК1. Выход2"], "STATE001"));

		// State numbers become three-digit ids, so state 5 on area2 reads back as STATE005, and
		// that state's level is Alarm.
		_host.Panel.SetState(_host.Panel["area2"]!, 5);
		Assert.Equal(["STATE005"], await _host.StatesAsync(device["ППК1. Область пожарная 2"], "STATE005"));
		Assert.Equal((int)AlarmLevel.Alarm, (await _host.Controller.GetCurrentStates(device["ППК1. Область пожарная 2"])).Single().Type);

		_host.Panel.Event(_host.Panel["ir1"]!, 1);
		Assert.Equal("Пожар", (await _host.EventAsync("EVENT001", device["ППК1. АШ1.001 (ИР)"])).FriendlyName);
		// The event number gives the id, so 20 becomes EVENT020, and the third argument comes back
		// as the description "#3".
		_host.Panel.Event(_host.Panel["m1"]!, 20, 3);
		Assert.Equal("#3", (await _host.EventAsync("EVENT020", device["ППК1. Области"])).Description);
		_host.Panel.SetState(_host.Panel["out2"]!, 14);
		Assert.Equal("Короткое замыкание", (await _host.EventAsync("STATUS_CHANGED", device["ППК1. Выход2"])).Description);
	}

	[Fact]
	public async Task Actions_reach_the_panel_and_their_results_come_back()
	{
		var output = device["ППК1. Выход1"];
		var sent = await _host.Controller.PerformAction(DriverHost.Act(output, "REACT014"), default);
		Assert.Equal("Command \"Включить выход\" sent", sent.Description);
		Assert.Equal("Включить выход", (await _host.EventAsync("COMMAND_EXECUTED", output)).Description);
		Assert.Equal("Включено", (await _host.EventAsync("STATUS_CHANGED", output)).Description);
		Assert.Equal(12, _host.Panel["out1"]!.State);

		var area = device["ППК1. Область пожарная 1"];
		await _host.Controller.PerformAction(DriverHost.Act(area, "REACT002"), default);
		Assert.Equal(["STATE003"], await _host.StatesAsync(area, "STATE003"));
	}

	[Fact]
	public async Task A_valve_opens_by_its_relay_and_follows_its_end_cap()
	{
		var ppk = device.Units.Single(u => u.InternalType == "AX_RBCR_PPK");
		var valve = $"{ppk.Uid}/AX_RBCR_VALVE.0";
		var unit = _host.Factory.CreateUnit("AX_RBCR_CHANNEL", valve, "Задвижка", "AX_RBCR_VALVE", new IxrarenSettings<object>(new Dictionary<string, object>
		{
			["objtype"] = "AX_RBCR_VALVE", ["parent_id"] = DriverHost.Property(ppk, "objid"), ["relay_id"] = 1, ["endcap_id"] = 3
		}));
		await _host.Controller.CreateUnits(DriverHost.Uid, [unit], default);
		// PostInitialize starts the link again so that the new unit is followed; the valve starts
		// out CLOSED.
		await _host.Controller.PostInitialize(DriverHost.Uid);
		Assert.Equal(["CLOSED"], await _host.StatesAsync(valve, "CLOSED"));

		await _host.Controller.PerformAction(DriverHost.Act(valve, "OPEN"), default);
		await DriverHost.Until(() => _host.Panel["relaylink1"]!.State == 12);
		// OPENED is checked only after the end cap reports 12, not merely after the relay
		// switches.
		_host.Panel.SetState(_host.Panel["endcap3"]!, 12);
		Assert.Equal(["OPENED"], await _host.StatesAsync(valve, "OPENED"));
	}
}
