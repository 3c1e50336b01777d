/*
 * Checks each driver job through the controller that DriverHost builds: registration with and
 * without the module section, connecting and reporting states, configuration download, actions and
 * their state changes, and the error paths. Every test makes its own DriverHost with its own
 * Panel, so changes such as opened zones never leak between tests. Waiting for CONNECTED before
 * acting makes sure the background work cycle has reached the panel.
 */
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces.messages;

/// <summary>
/// The driver's jobs, each through the module as the host joins it, against the panel stand-in.
/// </summary>
public class DriverJobsTests
{
  [Fact]
  public async Task Module_registers_with_its_section_and_lists_its_unit_types()
  {
    // With only the channel section, no controller is found by its owner name.
    using (var without = new DriverHost("""{ "IxrarenChannel": { "ChannelCapacity": 10 } }"""))
      Assert.Null(without.Driver);

    using var host = new DriverHost();
    // No access code is given here; listing element factories does not depend on a connection.
    await host.StartAsync(new() { ["device_ip"] = "127.0.0.1", ["device_port"] = host.Port });
    var types = await host.Driver!.GetElementFactories(DriverHost.Uid);
    // The order matters, because types[1] below is taken to be the zone type.
    Assert.Equal(["AX_RISCO_PART", "AX_RISCO_ZONE", "AX_RISCO_OUTPUT"], types.Select(t => t.InternalType));
    Assert.Contains(types[1].Actions, a => a.Id == "ZBYPAS" && a.Name == "Bypass");
    Assert.Contains(types[1].Events, e => e.Id == "N_OPEN" && e.Name == "Open ended");
  }

  [Fact]
  public async Task Activation_connects_and_reports_the_panel_states()
  {
    using var host = new DriverHost();
    await host.StartAsync(null, host.Unit("AX_RISCO_ZONE", 1), host.Unit("AX_RISCO_PART", 1), host.Unit("AX_RISCO_OUTPUT", 2));
    await host.EventAsync("CONNECTED");
    // The expected lists hold a single state each, so the sorting that StatesAsync requires makes
    // no difference.
    Assert.Equal(["NORMAL"], await host.StatesAsync(DriverHost.Uid, "NORMAL"));
    Assert.Equal(["DISARMED"], await host.StatesAsync("risco1/AX_RISCO_ZONE1", "DISARMED"));
    Assert.Equal(["READY"], await host.StatesAsync("risco1/AX_RISCO_PART1", "READY"));
    Assert.Equal(["NOT_ACTIVE"], await host.StatesAsync("risco1/AX_RISCO_OUTPUT2", "NOT_ACTIVE"));
  }

  [Fact]
  public async Task Download_builds_a_unit_for_every_panel_object()
  {
    using var host = new DriverHost();
    await host.StartAsync();
    await host.EventAsync("CONNECTED");
    var units = new List<string>();
    await foreach (var (_, unit) in host.Driver!.DownloadConfiguration(DriverHost.Uid, default))
      units.Add(unit.InternalType);
    // Only these three types are counted; whatever other units the download yields are not
    // checked.
    Assert.Equal(8, units.Count(t => t == "AX_RISCO_ZONE"));
    Assert.Equal(2, units.Count(t => t == "AX_RISCO_PART"));
    Assert.Equal(4, units.Count(t => t == "AX_RISCO_OUTPUT"));
  }

  [Fact]
  public async Task Actions_change_the_panel_and_come_back_as_states_and_events()
  {
    using var host = new DriverHost();
    await host.StartAsync(null, host.Unit("AX_RISCO_ZONE", 3), host.Unit("AX_RISCO_PART", 1), host.Unit("AX_RISCO_OUTPUT", 1));
    await host.EventAsync("CONNECTED");
    const string zone = "risco1/AX_RISCO_ZONE3", part = "risco1/AX_RISCO_PART1", output = "risco1/AX_RISCO_OUTPUT1";

    // ARM is sent to the device uid rather than to a partition, and its answer message carries the
    // operation name both as its description and in its settings.
    var done = await host.Driver!.PerformAction(DriverHost.Act(DriverHost.Uid, "ARM"), default);
    Assert.Equal(("OPERATION_DONE", "Arm all", "Arm all"), (done.Id, done.Description, done.Settings["operation_name"]));
    Assert.Equal(["ARMED"], await host.StatesAsync(part, "ARMED"));
    Assert.Equal(["ARMED"], await host.StatesAsync(zone, "ARMED"));

    // The zone is opened while armed, so the zone reports an ALARM event and its partition moves
    // to the ALARM state at the Failure level.
    host.Panel.SetZoneOpen(3, true);
    await host.EventAsync("ALARM", zone);
    Assert.Equal(["ALARM"], await host.StatesAsync(part, "ALARM"));
    Assert.Equal((int)AlarmLevel.Failure, (await host.Driver.GetCurrentStates(part)).Single().Type);

    // Disarming the partition is what ends the zone's alarm, seen as N_ALARM on the zone.
    await host.Driver.PerformAction(DriverHost.Act(part, "DISARMP"), default);
    await host.EventAsync("N_ALARM", zone);
    await host.Driver.PerformAction(DriverHost.Act(zone, "ZBYPAS"), default);
    Assert.Equal(["IGNORED"], await host.StatesAsync(zone, "IGNORED"));
    await host.Driver.PerformAction(DriverHost.Act(part, "STAYP"), default);
    Assert.Equal(["HOME"], await host.StatesAsync(part, "HOME"));
    await host.Driver.PerformAction(DriverHost.Act(output, "ACTIVATE"), default);
    Assert.Equal(["ACTIVE"], await host.StatesAsync(output, "ACTIVE"));
  }

  [Fact]
  public async Task Refused_or_unknown_actions_raise_the_drivers_errors()
  {
    using var host = new DriverHost();
    await host.StartAsync(null, host.Unit("AX_RISCO_ZONE", 1), host.Unit("AX_RISCO_PART", 1));
    await host.EventAsync("CONNECTED");
    // An open zone makes the partition NOT_READY, so the partition arm that follows is refused by
    // the panel.
    host.Panel.SetZoneOpen(1, true);
    await host.StatesAsync("risco1/AX_RISCO_PART1", "NOT_READY");

    var refused = await Assert.ThrowsAsync<Exception>(() => host.Driver!.PerformAction(DriverHost.Act("risco1/AX_RISCO_PART1", "ARMP"), default));
    // A refused command is raised directly with the operation name and the panel's answer code. An
    // unsupported action arrives wrapped, with its text in InnerException.
    Assert.Equal("Arm: Panel answered N06", refused.Message);
    var unknown = await Assert.ThrowsAsync<Exception>(() => host.Driver!.PerformAction(DriverHost.Act("risco1/AX_RISCO_ZONE1", "ARM"), default));
    Assert.Equal("The action is not supported", unknown.InnerException!.Message);
  }

  [Fact]
  public async Task Harmless_mistakes_give_an_error_event_and_the_driver_goes_on()
  {
    using var host = new DriverHost();
    // Access code 1 is not the one the Panel was built with, so the panel refuses the connection
    // and the device stays UNKNOWN.
    await host.StartAsync(new() { ["device_ip"] = "127.0.0.1", ["device_port"] = host.Port, ["device_access_code"] = 1 });
    Assert.Equal("Panel answered N04", (await host.EventAsync("ERROR")).Description);
    Assert.Equal(["UNKNOWN"], await host.StatesAsync(DriverHost.Uid, "UNKNOWN"));

    var action = await Assert.ThrowsAsync<Exception>(() => host.Driver!.PerformAction(DriverHost.Act(DriverHost.Uid, "DISARM"), default));
    Assert.Equal("No connection to the panel", action.InnerException!.Message);

    // Settings changed on the device start a new work cycle with them.
    await host.Driver!.ApplySettings(DriverHost.Uid, new IxrarenSettings<object>(new Dictionary<string, object> { ["device_access_code"] = 1234 }), default);
    await host.EventAsync("CONNECTED");
  }

  [Fact]
  public async Task Unreachable_or_missing_address_gives_an_error_event()
  {
    using var host = new DriverHost();
    // device_ip is missing, so only the presence of some error text is checked.
    await host.StartAsync(new() { ["device_port"] = host.Port });
    Assert.NotEmpty((await host.EventAsync("ERROR")).Description);

    // Disposing this host frees its port, so the later connection to closed.Port finds nothing
    // listening and is refused.
    using var closed = new DriverHost();
    closed.Dispose();
    using var other = new DriverHost();
    await other.StartAsync(new() { ["device_ip"] = "127.0.0.1", ["device_port"] = closed.Port, ["device_access_code"] = 1234 });
    Assert.Contains("refused", (await other.EventAsync("ERROR")).Description);
  }
}
