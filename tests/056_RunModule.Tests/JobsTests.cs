/*
 * Starts the Orion driver in an OrionHost and runs its jobs through the host's driver, data
 * processor and core object. The jobs are meta lookup, configuration download, state and event
 * delivery, actions, settings, uploads, dynamic person updates and failure reports. Most tests
 * first call Download, which returns units keyed by type and dotted address. The tests then wait
 * on the bus for events or states, or poll the core's tables, ports and devices, to see the
 * effect. Some tests pass extra settings to StartAsync, or pass their own Core, to change how the
 * driver works with the core.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.sdk_orion.tests;

/// <summary>
/// Each job through the controller and the data processor as the host calls them, against the Orion
/// core stand-in: line 1, console 1, device 2 (inputs 1 and 2, relay 1) and access controller 3
/// (readers 1 and 2, relays 1 and 2, input 1).
/// </summary>
public class JobsTests
{
    /// <summary>
    /// Keys into the dictionary that host.Download returns. Each key is the unit type followed by
    /// the unit's dotted address.
    /// </summary>
    const string Input = "SDK_ORION_INPUT:1.1.1.2.1", Relay = "SDK_ORION_RELAY:1.1.1.2.1", Reader = "SDK_ORION_ACS_READER:1.1.1.3.1";

    /// <summary>
    /// Builds an action for a unit, with its argument tuples turned into settings by
    /// OrionHost.Settings. With no tuples the action gets settings built from no arguments.
    /// </summary>
    static IxrarenAction Action(string uid, string id, params (string Key, object Value)[] args) => new(uid, id, OrionHost.Settings(args));

    /// <summary>
    /// Matches a SYSTEM_MESSAGE event for the unit whose param0 setting equals the text exactly.
    /// </summary>
    static Func<IEvent, bool> Message(string uid, string text) => e => e.Id == "SYSTEM_MESSAGE" && e.Uid == uid && e.Settings.Get("param0", "") == text;

    [Fact]
    public async Task The_device_is_described_by_its_meta()
    {
        await using var host = await OrionHost.StartAsync();
        // Selects the single unit factory owned by SDK_ORION. Single throws if there is none, or
        // more than one.
        var factory = host.Provider.GetRequiredService<IDriverContext>().GetService<IEnumerable<IUnitFactory>>().Single(f => f.ServiceOwner == "SDK_ORION");
        var head = await factory.GetHead(default);
        Assert.Equal(("SDK_ORION", "Orion polling core"), (head.InternalType, head.DisplayName));
        // Checks that the relay node in the head meta lists a BLINK_FROM_ON action with three
        // inputs.
        Assert.Contains(head.GetNode("SDK_ORION_RELAY")!.Actions, a => a.Id == "BLINK_FROM_ON" && a.Input.Length == 3);
        Assert.Equal("SDK_ORION_PULT", await factory.GetParentType("SDK_ORION_ACS", default));
    }

    [Fact]
    public async Task Download_brings_the_cores_lines_devices_and_their_states()
    {
        await using var host = await OrionHost.StartAsync();
        var units = await host.Download();
        Assert.Contains(Reader, units.Keys);
        Assert.Contains("SDK_ORION_PULT_READER:1.1.1.1", units.Keys);
        await host.UntilState(units[Input], "STATE0011");
        await host.UntilState(units[Reader], "STATE0030");
    }

    [Fact]
    public async Task A_state_change_on_the_core_reaches_the_bus_as_event_and_state()
    {
        await using var host = await OrionHost.StartAsync();
        var units = await host.Download();
        await host.UntilState(units[Input], "STATE0011");
        // Sets input 1 of device 2 on the core to Alarm. The driver must then send the event and
        // the new state to the bus.
        host.Core.Set(2, 1, _ => Core.Alarm);
        await host.Event(e => e.Id == "EVENT0003" && e.Uid == units[Input]);
        await host.UntilState(units[Input], "STATE0003");
        // The input must then hold exactly one state, and its type must be the Critical alarm
        // level.
        Assert.Equal((int)AlarmLevel.Critical, (await host.Driver.GetCurrentStates(units[Input])).Single().Type);
    }

    [Fact]
    public async Task Actions_reach_the_core_and_their_result_comes_back()
    {
        await using var host = await OrionHost.StartAsync();
        var units = await host.Download();
        await host.UntilState(units[Relay], "STATE0021");

        // PerformAction returns SYS_INFO when the command is sent. The command's result comes
        // later as a SYSTEM_MESSAGE on the input.
        var sent = (IEvent)await host.Driver.PerformAction(Action(units[Input], "ARM"), default);
        Assert.Equal("SYS_INFO", sent.Id);
        await host.Event(Message(units[Input], "Команда выполнена: Взятие ШС"));
        await host.UntilState(units[Input], "STATE0010");

        await host.Driver.PerformAction(Action(units[Relay], "ON"), default);
        await host.UntilState(units[Relay], "STATE0020");
        // The mask, time and delay arguments go with this action. The relay is then expected back
        // in the state it had before ON.
        await host.Driver.PerformAction(Action(units[Relay], "DISABLE_ON_TIME", ("mask", 1), ("time", 8), ("delay", 0)), default);
        await host.UntilState(units[Relay], "STATE0021");
        await host.Driver.PerformAction(Action(units[Reader], "CONTROL_CMD_4"), default);
        await host.UntilState(units[Reader], "STATE0032");

        var device = units["SDK_ORION_ACS:1.1.1.3"];
        await host.Driver.PerformAction(Action(device, "READ_CFG"), default);
        await host.Event(Message(device, "Окончание чтения конфигурации"));
        // The core's device at address 3 must mark its configuration as read once the end-of-read
        // message arrives.
        Assert.True(host.Core.Devices.Single(d => d.Address == 3).ConfigurationRead);
    }

    [Fact]
    public async Task An_input_set_to_temperature_reports_the_cores_analog_value()
    {
        await using var host = await OrionHost.StartAsync();
        var units = await host.Download();
        var input = units["SDK_ORION_INPUT:1.1.1.2.2"];
        await host.UntilState(input, "STATE0011");
        // Setting type_shleif to 2 makes the driver report the core's analog value. The test
        // expects a value of 22 in the first analog slot.
        await host.Driver.ApplySettings(input, OrionHost.Settings(("type_shleif", 2), ("version", "000")), default);
        var analog = await host.Event(e => e.Id == "ANALOG_PARAMS" && e.Uid == input);
        Assert.Equal(("22", "Температура"), (analog.Settings.Get("ANALOG.value.0", ""), analog.Settings.Get("ANALOG.name.0", "")));
    }

    [Fact]
    public async Task An_analog_input_is_polled_once_it_leaves_a_link_lost_state()
    {
        await using var host = await OrionHost.StartAsync();
        var units = await host.Download();
        var input = units["SDK_ORION_INPUT:1.1.1.2.2"];
        await host.UntilState(input, "STATE0011");
        // The input first goes into the core's no-link state, and the input type is changed while
        // it is there. The analog event is expected only after the core reports Disarmed.
        host.Core.Set(2, 2, _ => Core.NoLink);
        await host.UntilState(input, "STATE0250");
        await host.Driver.ApplySettings(input, OrionHost.Settings(("type_shleif", 2), ("version", "000")), default);
        host.Core.Set(2, 2, _ => Core.Disarmed);
        await host.Event(e => e.Id == "ANALOG_PARAMS" && e.Uid == input);
    }

    [Fact]
    public async Task A_wrong_console_password_comes_back_as_the_cores_fault()
    {
        // This core is built with its own credentials, so the console's write fails, and the
        // core's fault text must appear in the system message.
        await using var host = await OrionHost.StartAsync(new Core("ADMINISTRATOR", "ORION", "1234"));
        var units = await host.Download();
        var console = units["SDK_ORION_PULT:1.1.1"];
        await host.Driver.PerformAction(Action(console, "WRITE_PKU"), default);
        await host.Event(Message(console, "Ошибка выполнения: конфигурация пульта С2000 (Wrong authority password)"));
    }

    [Fact]
    public async Task Working_together_with_the_workstation_refuses_configuration_and_uploads()
    {
        // With module_alg 1, CLEAR_TABLES is skipped with a message. An upload reports a single
        // finished step with no error and writes no table on the core.
        await using var host = await OrionHost.StartAsync(("module_alg", 1));
        await host.Download();
        await host.Driver.PerformAction(Action(OrionHost.Root, "CLEAR_TABLES"), default);
        await host.Event(Message(OrionHost.Root, "Конфигурация пропущена. Совместная работа с АРМ Орион."));
        host.People.Add(Holder("p1", new Identifier<Pin>(new Pin("1"))));
        var progress = Assert.Single(await Consumer(host).Upload(OrionHost.Root, default).ToListAsync());
        Assert.Equal((100f, true, DataError.NONE), (progress.Percentage, progress.IsDone, progress.Error));
        Assert.Empty(host.Core.Tables);
    }

    [Fact]
    public async Task A_partition_created_on_the_device_is_armed_through_the_core()
    {
        await using var host = await OrionHost.StartAsync();
        await host.Download();
        var factory = host.Provider.GetRequiredService<IDriverContext>().GetService<IEnumerable<IUnitFactory>>().Single(f => f.ServiceOwner == "SDK_ORION");
        // The partition is made under the root with address 4 and parent_id 1, and is then added
        // to the running driver with CreateUnits.
        var partition = factory.CreateUnit($"{OrionHost.Root}/SDK_ORION_PART.0", "SDK_ORION_PART", "Hall",
            OrionHost.Settings(("objtype", "SDK_ORION_PART"), ("address", 4), ("name", "Hall"), ("parent_id", "1")));
        await host.Driver.CreateUnits(OrionHost.Root, [partition], default);
        await host.Driver.PerformAction(Action(partition.Uid, "ARM"), default);
        await host.UntilState(partition.Uid, "STATE0010");
        await host.Driver.PerformAction(Action(partition.Uid, "FIRE_GUARD_START"), default);
        await host.UntilState(partition.Uid, "STATE0050");
        // Renaming through ApplySettings must reach the core's Parts table. The test polls the
        // table because the write is not awaited by the call.
        await host.Driver.ApplySettings(partition.Uid, OrionHost.Settings(("address", 4), ("name", "Hall 2")), default);
        await OrionHost.Until(() => Task.FromResult(host.Core.Tables.TryGetValue("Parts", out var rows)
            && rows.Values.Any(r => (string)r["NAME"] == "Hall 2")), "the partition's new name in the core's table");
    }

    [Fact]
    public async Task A_renamed_partition_group_is_written_to_the_cores_table()
    {
        await using var host = await OrionHost.StartAsync();
        await host.Download();
        var group = await AddGroup(host);
        await host.Driver.ApplySettings(group.Uid, OrionHost.Settings(("address", 5), ("name", "Floor 2")), default);
        await OrionHost.Until(() => Task.FromResult(host.Core.Tables.TryGetValue("PartGroups", out var rows)
            && rows.Values.Any(r => (string)r["NAME"] == "Floor 2")), "the group's new name in the core's table");
    }

    [Fact]
    public async Task Changed_port_settings_are_written_to_the_core_in_configuration_mode()
    {
        // The driver configures the core with its own ports: none at first, then the default one.
        await using var host = await OrionHost.StartAsync(("module_alg", 2), ("ports_count", 1));
        var units = await host.Download();
        // With module_alg 2 and one port, the driver first writes a default inactive 9600-baud
        // port. The new settings must replace it with an active port at 19200.
        await OrionHost.Until(() => Task.FromResult(host.Core.Ports is [{ Baud: 9600, Active: false }]), "the core's default port");
        await host.Driver.ApplySettings(units["SDK_ORION_PORT:1.1"], OrionHost.Settings(("address", 1), ("baud", 19200), ("ctype", 2),
            ("ptype", 2), ("priority", 3), ("active", 1)), default);
        await OrionHost.Until(() => Task.FromResult(host.Core.Ports is [{ Baud: 19200, Active: true }]), "the core's port at 19200 baud");
    }

    [Fact]
    public async Task Upload_writes_the_people_and_their_keys_that_then_open_the_door()
    {
        await using var host = await OrionHost.StartAsync();
        var units = await host.Download();
        await host.UntilState(units[Reader], "STATE0030");
        // p2 has no key. Only p1's name is expected in PERSONS, and the access controller must
        // hold a single key.
        host.People.Add(Holder("p1", new Identifier<Wiegand>(new Wiegand(7, 4660, 3))));
        host.People.Add(Holder("p2", null));
        await AddGroup(host);

        var progress = await Consumer(host).Upload(OrionHost.Root, default).ToListAsync();
        Assert.All(progress, p => Assert.Equal(DataError.NONE, p.Error));
        Assert.True(progress[^1].IsDone);
        Assert.Equal(["Ann p1"], host.Core.Tables["PERSONS"].Values.Select(r => (string)r["NAME"]));
        Assert.Single(host.Core.Devices.Single(d => d.Address == 3).Keys);

        // Presenting the stored key at reader 1 of device 3 must be granted, and must produce an
        // ACCESS_IN event that carries the same Wiegand identifier.
        Assert.Equal("access granted", host.Core.Present(3, 1, host.Core.Devices.Single(d => d.Address == 3).Keys.Values.Single()));
        var access = await host.Event(e => e.Id == "ACCESS_IN" && e.Uid == units[Reader]);
        Assert.Equal(new Wiegand(7, 4660, 3), ((Identifier<Wiegand>)access.Settings.Get<IIdentifier>("identifier")!).Id);
    }

    [Fact]
    public async Task Dynamic_updates_add_and_remove_a_person_on_the_core()
    {
        await using var host = await OrionHost.StartAsync();
        var units = await host.Download();
        // A level of one access point on the access controller, open at all times, which gives the
        // person a door to be written for.
        var door = FactoryExtension.CreateLevel("l1", 1, "Door", [FactoryExtension.CreateAccessPoint(units["SDK_ORION_ACS:1.1.1.3"], "Door", Timezone.Always)]);
        var person = Holder("p3", new Identifier<Pin>(new Pin("4321"))) with { AccessData = new AccessData([door], [new Identifier<Pin>(new Pin("4321"))]) };
        // Update with no old value and a new one creates the person. Creating it again must not
        // add a second row, and an update with no new value removes the row.
        Assert.Equal(DataError.NONE, await Consumer(host).Update<Person?>(null, person, default));
        Assert.Single(host.Core.Tables["PERSONS"]);
        Assert.Equal([2], host.Core.Tables["PASSWORDS"].Values.Select(r => (int)r["CODETYPE"]));
        // Created again, the person replaces the rows written before.
        Assert.Equal(DataError.NONE, await Consumer(host).Update<Person?>(null, person, default));
        Assert.Single(host.Core.Tables["PERSONS"]);
        Assert.Equal(DataError.NONE, await Consumer(host).Update<Person?>(person, null, default));
        Assert.Empty(host.Core.Tables["PERSONS"]);
    }

    [Fact]
    public async Task An_unreachable_core_leaves_the_device_lost_with_its_default_ports()
    {
        // command_port 1 makes the core unreachable. Downloading then adds two ports, one for each
        // of ports_count, even though nothing comes back from the core.
        await using var host = await OrionHost.StartAsync(("command_port", 1), ("ports_count", 2));
        await host.UntilState(OrionHost.Root, "CORE_LOST");
        await foreach (var _ in ((IDeviceController)host.Driver).DownloadConfiguration(OrionHost.Root, default)) { }
        Assert.Equal(["SDK_ORION_PORT", "SDK_ORION_PORT"], host.Driver.GetRoot(OrionHost.Root)!.GetChildren().Select(c => c.InternalType));
    }

    [Fact]
    public async Task A_missing_event_port_is_reported_on_the_device()
    {
        // An empty event_port is enough to make the driver report its event server settings as
        // wrong.
        await using var host = await OrionHost.StartAsync(("event_port", ""));
        await host.Event(Message(OrionHost.Root, "Параметры сервера событий заданы некорректно"));
    }

    /// <summary>
    /// Each call creates a new consumer for the root, from the one data processor whose AsmName is
    /// dralaria.driver.sdk_orion.
    /// </summary>
    static IDataConsumer Consumer(OrionHost host) =>
        host.Provider.GetServices<IFactoryDataProcessor>().Single(f => f.AsmName == "dralaria.driver.sdk_orion").CreateConsumer(OrionHost.Root);

    /// <summary>A partition group added to the device, with no member partitions listed.</summary>
    static async Task<IUnit> AddGroup(OrionHost host)
    {
        var factory = host.Provider.GetRequiredService<IDriverContext>().GetService<IEnumerable<IUnitFactory>>().Single(f => f.ServiceOwner == "SDK_ORION");
        var group = factory.CreateUnit($"{OrionHost.Root}/SDK_ORION_GROUP.0", "SDK_ORION_GROUP", "Floor",
            OrionHost.Settings(("objtype", "SDK_ORION_GROUP"), ("address", 5), ("name", "Floor"), ("parent_id", "1")));
        await host.Driver.CreateUnits(OrionHost.Root, [group], default);
        return group;
    }

    /// <summary>
    /// The person's name is "Ann " followed by the uid, so p1 becomes "Ann p1". Access covers
    /// Level.Everywhere, and the key list is empty when no key is given.
    /// </summary>
    static Person Holder(string uid, IIdentifier? key) => new Person() with
    {
        Uid = uid,
        Bio = new Bio("Ann " + uid, uid, ""),
        Properties = new Properties(false, false, false, null, null),
        AccessData = new AccessData([Level.Everywhere], key is null ? [] : [key])
    };
}
