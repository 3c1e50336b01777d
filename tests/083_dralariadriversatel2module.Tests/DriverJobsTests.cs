using dralaria.primitives.poco;

/// <summary>
/// The driver's jobs, each through the module as the host joins it, against the panel stand-in.
/// </summary>
public class DriverJobsTests
{
  /// <summary>
  /// Both uids follow the download's path form, where each level is its type and index joined under
  /// the parent's uid.
  /// </summary>
  const string Group2 = "satel1/SATEL2_OBJECT.0/SATEL2_GROUP.1", Zone1 = "satel1/SATEL2_OBJECT.0/SATEL2_GROUP.0/SATEL2_ZONE.0";

  [Fact]
  public async Task Module_registers_with_its_section_and_lists_its_unit_types()
  {
    // Without the "dralaria.driver.satel2" section the module does not register, so no controller
    // is found for the SATEL2 owner.
    using (var without = new DriverHost("""{ "IxrarenChannel": { "ChannelCapacity": 10 } }"""))
      Assert.Null(without.Driver);

    using var host = new DriverHost();
    await host.StartAsync(host.PanelSettings());
    var types = await host.Driver!.GetElementFactories(DriverHost.Uid);
    // The order of the factory list is asserted too; types[0] is the object type, and its first
    // unit is expected to offer ARMING.
    Assert.Equal(["SATEL2_OBJECT", "SATEL2_RELAY", "SATEL2_EXPANDER", "SATEL2_DOOR", "SATEL2_LCD"], types.Select(t => t.InternalType));
    Assert.Contains(types[0].Units![0].Actions, a => a.Id == "ARMING" && a.Name == "Arming");
  }

  [Fact]
  public async Task Download_builds_the_panel_tree()
  {
    using var host = new DriverHost();
    await host.StartAsync(host.PanelSettings());
    var units = await host.DownloadAsync();
    // Counts go in the order of the type list: one object, two partitions, eight zones, four
    // relays, and one each of expander, door and LCD.
    Assert.Equal([1, 2, 8, 4, 1, 1, 1],
                 new[] { "OBJECT", "GROUP", "ZONE", "RELAY", "EXPANDER", "DOOR", "LCD" }.Select(t => units.Count(u => u.type == "SATEL2_" + t)));
    // Zones hang under the partition the panel names, partitions under their object.
    Assert.Contains(("satel1/SATEL2_OBJECT.0/SATEL2_GROUP.1", "satel1/SATEL2_OBJECT.0/SATEL2_GROUP.1/SATEL2_ZONE.0", "SATEL2_ZONE"), units);
  }

  [Theory]
  [InlineData(0x05)]
  [InlineData(0xFF)]
  public async Task A_panel_of_an_unlisted_type_connects_and_downloads_its_zones(byte type)
  {
    using var host = new DriverHost();
    host.Panel.Type = type;
    await host.StartAsync(host.PanelSettings());
    var units = await host.DownloadAsync();
    Assert.Equal(8, units.Count(u => u.type == "SATEL2_ZONE"));
  }

  [Fact]
  public async Task Panel_events_and_actions_come_back_as_states_and_events()
  {
    using var host = new DriverHost();
    await host.StartAsync(host.PanelSettings());
    await host.DownloadAsync();
    // The partition has to show DISARM first, so the ALARM states that follow come from the fed
    // alarm.
    Assert.Contains("DISARM", await host.StatesAsync(Group2, "DISARM"));

    host.Panel.Input("alarm 1");
    Assert.Equal("Intrusion alarm", (await host.EventAsync("ALARM", Zone1)).Description);
    Assert.Contains("ALARM", await host.StatesAsync(Zone1, "ALARM"));
    Assert.Contains("ALARM", await host.StatesAsync(DriverHost.Uid, "ALARM"));

    // The action's answer is CMD_DONE with the action id as description; the ARM state and event
    // arrive separately.
    var done = await host.Driver!.PerformAction(DriverHost.Act(Group2, "ARMING"), default);
    Assert.Equal(("CMD_DONE", "ARMING"), (done.Id, done.Description));
    Assert.Contains("ARM", await host.StatesAsync(Group2, "ARM"));
    await host.EventAsync("ARM", Group2);

    await host.Driver.PerformAction(DriverHost.Act("satel1/SATEL2_DOOR.6", "OPEN_DOOR"), default);
    Assert.Contains("OPEN", await host.StatesAsync("satel1/SATEL2_DOOR.6", "OPEN"));
    await host.Driver.PerformAction(DriverHost.Act("satel1/SATEL2_RELAY.2", "SWITCH"), default);
    Assert.Contains("ON", await host.StatesAsync("satel1/SATEL2_RELAY.2", "ON"));
    await host.Driver.PerformAction(DriverHost.Act("satel1/SATEL2_OBJECT.0/SATEL2_GROUP.1/SATEL2_ZONE.1", "ISOLATING"), default);
    Assert.Contains("ISOLATED", await host.StatesAsync("satel1/SATEL2_OBJECT.0/SATEL2_GROUP.1/SATEL2_ZONE.1", "ISOLATED"));
  }

  [Fact]
  public async Task Panel_refusals_and_a_settings_change_take_effect()
  {
    using var host = new DriverHost();
    await host.StartAsync(host.PanelSettings("9999"));
    Assert.Equal("CMD_FAIL", (await host.Driver!.PerformAction(DriverHost.Act(DriverHost.Uid, "HANDLE_TROUBLE"), default)).Id);

    // Changing the password restarts the cycle, so the test waits for TYPE_OBJ again before it
    // retries the action.
    await host.Driver.ApplySettings(DriverHost.Uid, new IxrarenSettings<object>(new Dictionary<string, object> { ["password"] = "1234" }), default);
    await host.EventAsync("TYPE_OBJ");
    Assert.Equal("CMD_DONE", (await host.Driver.PerformAction(DriverHost.Act(DriverHost.Uid, "HANDLE_TROUBLE"), default)).Id);
    await host.EventAsync("TROUBLES_MEMORY_CLEARED");

    // A violated zone keeps its partition from arming; the panel allows a forced arming.
    await host.DownloadAsync();
    // VIOLATION reaches zone 0 of GROUP.1, which is Group2's partition, so plain ARMING fails
    // while FORCE_ARMING succeeds.
    host.Panel.Input("violate 2");
    await host.EventAsync("VIOLATION", "satel1/SATEL2_OBJECT.0/SATEL2_GROUP.1/SATEL2_ZONE.0");
    Assert.Equal("CMD_FAIL", (await host.Driver.PerformAction(DriverHost.Act(Group2, "ARMING"), default)).Id);
    Assert.Equal("CMD_DONE", (await host.Driver.PerformAction(DriverHost.Act(Group2, "FORCE_ARMING"), default)).Id);
  }

  [Fact]
  public async Task Unreachable_panel_is_lost_and_its_download_fails()
  {
    using var host = new DriverHost();
    var settings = host.PanelSettings();
    settings["port_tcp"] = 1;
    await host.StartAsync(settings);
    await host.EventAsync("LOST");
    // ThrowsAnyAsync accepts any exception type; only the message is pinned.
    var error = await Assert.ThrowsAnyAsync<Exception>(async () =>
    {
      await foreach (var _ in host.Driver!.DownloadConfiguration(DriverHost.Uid, default)) { }
    });
    Assert.Equal("Failed to obtain configuration", error.Message);
  }
}
