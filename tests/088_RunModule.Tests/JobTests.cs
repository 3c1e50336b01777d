using dralaria.primitives.poco.interfaces.messages;
using static dralaria.driver.midedex.tests.MidedexHost;

namespace dralaria.driver.midedex.tests;

public class JobTests
{
    /// <summary>
    /// Each uid extends the panel uid by type and index: Smoke is device 0 of loop 11, and Io is
    /// BIO device 0 of module 9.
    /// </summary>
    const string Hall = Panel + "/MIDEDEX7000_DZONES.3", Stairs = Panel + "/MIDEDEX7000_DZONES.4", Psu = Panel + "/MIDEDEX7000_PSU.0",
        Loop = Panel + "/MIDEDEX7000_LOOP.11", Smoke = Loop + "/MIDEDEX7000_LOOP_DEVICES.0", Io = Panel + "/MIDEDEX7000_MODULES.9/MIDEDEX7000_BIO_DEVICES.0";

    [Fact]
    public async Task The_download_builds_the_units_of_the_configuration_file_and_their_states_reach_the_stream()
    {
        await using var host = new MidedexHost();
        var root = await host.StartAsync();
        Assert.Equal(("MIDEDEX7000_SRV", "IXRARENController"), (root.InternalType, root.Type));
        var panel = Assert.Single(root.Units);
        Assert.Equal((Panel, "1.1 Main panel"), (panel.Uid, panel.DisplayName));
        // Reads the unit's "address" property back as an int.
        int address(dralaria.primitives.dto.meta.Unit unit) => int.Parse(unit.Properties.Single(p => p.Id == "address").Value.ToString()!);
        // Flattens each panel child with its own children, cuts the 12-character "MIDEDEX7000_"
        // prefix, and sorts the pairs so they compare with the sorted list.
        var units = panel.Units.SelectMany(u => u.Units.Prepend(u)).Select(u => (u.InternalType[12..], address(u))).Order();
        // System addresses: PSU, printer and CAN of panel 1, zones, BUI and its LED board, the modules and their devices, the loop.
        Assert.Equal([("AZONES", 3456), ("BIO_DEVICES", 1088), ("BIO_DEVICES", 1089), ("BUI_MODULES", 321), ("CAN", 80), ("DZONES", 2432),
            ("DZONES", 2433), ("LEDBOARD", 576), ("LOOP", 2368), ("LOOP_DEVICES", 5504), ("LOOP_DEVICES", 5505), ("LOOP_DEVICES", 5506),
            ("MODULES", 160), ("MODULES", 161), ("PRINTER", 128), ("PSU", 144), ("PZONES", 4480)], units);

        await host.Event(Panel, "CONNECT");
        await host.States(Panel, "ARM");
        await host.States(Hall, "ARM");
        // The type of a loop device and the kind of an IO-module device come in their status words.
        await host.States(Smoke, "SMOKE_DETECTOR");
        await host.States(Io, "GENERAL_INPUT");
        // Once the panel is linked, OK is the root's only state.
        Assert.Equal(["OK"], (await host.Controller.GetCurrentStates(Root)).Select(s => s.Id));
    }

    [Fact]
    public async Task A_fire_reaches_the_stream_and_the_panel_resets_it()
    {
        await using var host = new MidedexHost();
        await host.StartAsync();
        await host.States(Panel, "ARM");

        host.System.Fire(2);
        await host.Event(Stairs, "DZONE_REPORTS_FIRE");
        await host.States(Stairs, "DZONE_REPORTS_FIRE");
        await host.Event(Panel, "ACTIVE_FIRES_DZONES");
        await host.Event(Panel, "ACTIVE_BUIS_BUZZER");
        await host.States(Panel, "ACTIVE_FIRES_DZONES");
        Assert.Equal(AlarmLevel.Critical, host.Node(Panel)!.ListCurrentStates.StatesCollection.Single(s => s.State == "ACTIVE_FIRES_DZONES").Level);

        var result = await host.Act(Panel, "RESET_PANEL_FIRE");
        Assert.Equal(("SYS_INFO", Panel), (result.Id, ((IEvent)result).Uid));
        await host.Event(Panel, "REACT_EXECUTED", e => e.Description == "Reset panel fire");
        Assert.Contains((0, (ushort)1), host.System.Commands);
        // A word back to all clear is DUTY with the ended states; a flag cleared beside others is R_.
        await host.Event(Stairs, "DUTY");
        await host.Event(Stairs, "DZONE_REPORTS_FIREO");
        await host.States(Stairs, "ARM");
        await host.Event(Panel, "R_ACTIVE_FIRES_DZONES");
        // After the fire reset the buzzer is the panel's only state until SUPPRESS_BUI_BUZZERS
        // brings it back to ARM alone.
        await host.States(Panel, "ACTIVE_BUIS_BUZZER");
        await host.Act(Panel, "SUPPRESS_BUI_BUZZERS");
        await host.States(Panel, "ARM");
    }

    [Fact]
    public async Task Actions_go_to_their_units_and_the_new_states_come_back()
    {
        await using var host = new MidedexHost();
        await host.StartAsync();
        await host.States(Panel, "ARM");

        // Disabling a zone also gives the panel DISABLEMENTS_INHIBITS.
        await host.Act(Hall, "DISABLE_DZONE");
        await host.Event(Hall, "REACT_EXECUTED", e => e.Description == "Disable dzone");
        await host.States(Hall, "DZONE_IS_DISABLED");
        await host.States(Panel, "DISABLEMENTS_INHIBITS");

        await host.Act(Smoke, "INHIBIT_DEVICE");
        await host.States(Smoke, "DEVICE_IS_INHIBITED");
        // A second INHIBIT_DEVICE undoes the first, leaving only the device's type state; both
        // sends are recorded as (5504, 2).
        await host.Act(Smoke, "INHIBIT_DEVICE");
        await host.States(Smoke, "SMOKE_DETECTOR");

        // Setting bit 0x04 in the word at address 144, the PSU's address from the first test,
        // faults the PSU and the panel.
        host.System.Change(144, w => w | 0x04);
        await host.States(Psu, "PSU_HAS_FAULT");
        await host.States(Panel, "FAULT");
        await host.Act(Psu, "CLEAR_PSU_FAULT_ATTEMPT_ONLY_OPERATION");
        await host.States(Psu, "ARM");
        // Commands are listed in the order sent, one per action that reached the panel.
        Assert.Equal([(2432, (ushort)1), (5504, (ushort)2), (5504, (ushort)2), (144, (ushort)4)], host.System.Commands);

        // An action the unit does not take is refused without a word to the panel.
        await host.Act(Psu, "DISABLE_DZONE");
        await host.Event(Psu, "ERROR_SEND_REACT");
        // The count is unchanged by the refused action.
        Assert.Equal(4, host.System.Commands.Count);
    }

    [Fact]
    public async Task Changed_settings_move_the_panel_and_a_wrong_address_gives_no_link_while_the_host_goes_on()
    {
        await using var host = new MidedexHost();
        // Bound without listening, the port refuses connections, and no other listener takes it meanwhile.
        using var free = new System.Net.Sockets.Socket(System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
        free.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0));
        var closed = ((System.Net.IPEndPoint)free.LocalEndPoint!).Port;
        await host.StartAsync(port: closed);
        await host.States(Panel, "DISCONNECTED");
        await host.Act(Panel, "RESET_PANEL_FIRE");
        await host.Event(Panel, "ERROR_SEND_REACT");
        await host.Act(Hall, "DISABLE_DZONE");
        await host.Event(Hall, "ERROR_SEND_REACT");
        Assert.Empty(host.System.Commands);

        await host.Change(Panel, new() { ["port"] = host.System.EndPoint.Port, ["time_reconnect"] = 3 });
        await host.States(Panel, "ARM");
        await host.States(Hall, "ARM");

        // A malformed address: the link is lost after twice time_reconnect, the units are disarmed.
        await host.Change(Panel, new() { ["ip"] = "panel.local" });
        await host.Event(Panel, "DISCONNECT");
        await host.States(Panel, "DISCONNECTED");
        await host.States(Hall, "DISARM");
        // Restoring the loopback address relinks the panel, and actions work again.
        await host.Change(Panel, new() { ["ip"] = "127.0.0.1" });
        await host.States(Hall, "ARM");
        await host.Act(Hall, "DISABLE_DZONE");
        await host.States(Hall, "DZONE_IS_DISABLED");
    }

    [Fact]
    public async Task A_loop_without_a_devices_section_is_built_without_devices()
    {
        var path = Path.Combine(Path.GetTempPath(), $"midedex-{Guid.NewGuid()}.xml");
        // Singleline lets "." cross newlines, so the whole loop-devices section is removed from
        // the copy, which is deleted once the download has read it.
        File.WriteAllText(path, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(Config), "<loop-devices>.*</loop-devices>", "", System.Text.RegularExpressions.RegexOptions.Singleline));
        await using var host = new MidedexHost();
        var root = await host.StartAsync(path: path);
        File.Delete(path);
        Assert.Empty(Assert.Single(root.Units.Single().Units, u => u.InternalType == "MIDEDEX7000_LOOP").Units);
    }

    [Theory]
    [InlineData("missing.xml", "Configuration error")]
    [InlineData("iv/dralaria.driver.midedex.axcnfg", "Configuration error: parse problem")]
    public async Task A_missing_or_unreadable_configuration_file_gives_its_error_and_no_units(string file, string error)
    {
        await using var host = new MidedexHost();
        // A missing file and an unparsable one both give no units and a SYSTEM_MESSAGE on the root
        // carrying the error text.
        var root = await host.StartAsync(path: Path.Combine(AppContext.BaseDirectory, file));
        Assert.Empty(root.Units);
        await host.Event(Root, "SYSTEM_MESSAGE", e => e.Description == error);
    }
}
