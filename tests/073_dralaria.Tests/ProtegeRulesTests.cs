/*
 * Tests the pieces the driver jobs rest on, without a server. ProtegeDriver.SetStates turns a
 * device status reading into states on a small hand-built unit tree. ProtegeClient parses the
 * event log, and GetEvents maps its entries to site units. ProtegeRepository keeps a per-site
 * event position in a SQLite file. Tree gives each unit id_device and type_device, so a reading's
 * site, controller, device and type ids select the area. Strings decides which state names exist:
 * a state whose name resolves to an empty string is not set.
 */
using dralaria.driver.protege.module.api;
using dralaria.driver.protege.module.service;
using dralaria.driver.protege.service;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.protege.tests;

/// <summary>
/// The rules the jobs rest on: the status readings turned into states, the event log's parsing and the
/// stored event position.
/// </summary>
public class ProtegeRulesTests
{
    /// <summary>
    /// Knows the state names of the area's meta alone, as the module's strings do.
    /// </summary>
    private class Strings : IStringLocalizer
    {
        /// <summary>
        /// Returns the name itself for area state names not ending in _9 and for default_state, and
        /// an empty string for anything else, so value 9 in any area slot has no name.
        /// </summary>
        public LocalizedString this[string name] =>
            new(name, name.StartsWith("protege_area_") && !name.EndsWith("_9") || name == "default_state" ? name : "", false);
        public LocalizedString this[string name, params object[] arguments] => this[name];
        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => [];
    }

    private static (IUnit Root, IUnit Area) Tree()
    {
        // Every unit has type_device 2, matching Reading's DeviceType; id_device tells site 1,
        // controller 10 and area 1 apart.
        IUnit unit(string uid, string type, long id) =>
            new IxrarenUnit(uid, type, uid, UnitType.Undefined, new IxrarenSettings<object>(new Dictionary<string, object> { ["id_device"] = id, ["type_device"] = 2 }));
        var root = new IxrarenUnit("r", "PROTEGE_ROOT", "r", UnitType.Root);
        var site = unit("r/s", "PROTEGE_SITE", 1);
        var controller = unit("r/s/c", "PROTEGE_CONTROLLER", 10);
        var area = unit("r/s/c/a", "PROTEGE_AREA", 1);
        root.AddChild(site);
        site.AddChild(controller);
        controller.AddChild(area);
        return (root, area);
    }

    private static DeviceStatus Reading(long s1, long s2, long s3) =>
        new() { SiteId = 1, ControllerId = 10, DeviceId = 1, DeviceType = 2, Status1 = s1, Status2 = s2, Status3 = s3, Result = true };

    /// <summary>
    /// Sorted names of the active states, so asserts do not depend on the order of the collection.
    /// </summary>
    private static string[] Active(IUnit unit) =>
        unit.ListCurrentStates.StatesCollection.Where(s => s.IsActive).Select(s => s.State).Order().ToArray();

    [Fact]
    public void A_reading_keeps_one_state_a_slot_and_an_areas_flags_give_their_lowest_bit()
    {
        var (root, area) = Tree();
        // Slots 1 and 2 take their status values directly. Status3 0b110 has bit 0 clear and bit 1
        // set, so its lowest set bit gives value 1, which is PROTEGE_AREA_3_1.
        var states = dralaria.driver.protege.module.extensions.ProtegeDriver.SetStates(root, new Strings(), Reading(1, 0, 0b110));
        Assert.Equal(new[] { "PROTEGE_AREA_1_1", "PROTEGE_AREA_2_0", "PROTEGE_AREA_3_1" }, Active(area));
        // SetStates returns only the states it changed, here all three.
        Assert.Equal(3, states.StatesCollection.Count);
        // The same reading changes nothing; -1 leaves its slot as it stands.
        Assert.Empty(dralaria.driver.protege.module.extensions.ProtegeDriver.SetStates(root, new Strings(), Reading(1, 0, 0b110)).StatesCollection);
        dralaria.driver.protege.module.extensions.ProtegeDriver.SetStates(root, new Strings(), Reading(2, -1, -1));
        // Slot 1 goes from 1 to 2, while -1 leaves slots 2 and 3 unchanged.
        Assert.Equal(new[] { "PROTEGE_AREA_1_2", "PROTEGE_AREA_2_0", "PROTEGE_AREA_3_1" }, Active(area));
        // A value with no name is passed over, and a reading for another device touches nothing.
        dralaria.driver.protege.module.extensions.ProtegeDriver.SetStates(root, new Strings(), Reading(9, -1, -1));
        // Value 9 has no name in Strings, so slot 1 keeps its value 2.
        Assert.Contains("PROTEGE_AREA_1_2", Active(area));
        var other = Reading(3, -1, -1);
        // Changing the device id alone is enough for the reading to miss the area.
        other.DeviceId = 2;
        Assert.Empty(dralaria.driver.protege.module.extensions.ProtegeDriver.SetStates(root, new Strings(), other).StatesCollection);
    }

    [Fact]
    public void A_unit_with_no_state_from_its_readings_gets_the_default_state()
    {
        var (root, area) = Tree();
        // Slot 3 value 0 has no set bit and the other slots are -1, so no slot yields a state and
        // DEFAULT_STATE is used.
        dralaria.driver.protege.module.extensions.ProtegeDriver.SetStates(root, new Strings(), Reading(-1, -1, 0));
        Assert.Equal(new[] { "DEFAULT_STATE" }, Active(area));
        dralaria.driver.protege.module.extensions.ProtegeDriver.SetStates(root, new Strings(), Reading(0, -1, -1));
        // Once any slot yields a state, DEFAULT_STATE is dropped.
        Assert.Equal(new[] { "PROTEGE_AREA_1_0" }, Active(area));
    }

    [Fact]
    public void The_event_log_parses_its_entries_and_an_empty_log_gives_none()
    {
        var client = new ProtegeClient(NullLogger<ProtegeClient>.Instance);
        // An empty root element parses to an empty collection, not null.
        Assert.Empty(client.DeserializeEventReportData("<ArrayOfEventReportData />").EventReportData);
        var events = client.DeserializeEventReportData(
            "<ArrayOfEventReportData><EventReportData><EventID>7</EventID><SiteID>1</SiteID><Desc>Door forced</Desc></EventReportData>" +
            "<EventReportData><EventID>6</EventID><SiteID>2</SiteID></EventReportData></ArrayOfEventReportData>");
        // An entry without Desc parses with a null description.
        Assert.Equal(new[] { (7, 1, "Door forced"), (6, 2, (string)null!) }, events.EventReportData.Select(e => (e.EventID, e.SiteID, e.Desc)));
        // Only the sites the tree holds get the entries.
        var (root, _) = Tree();
        // The second entry's SiteID 2 matches no site in the tree, whose only site has id_device
        // 1, so only one event results.
        var raised = dralaria.driver.protege.module.extensions.ProtegeDriver.GetEvents(root, events, new Strings());
        Assert.Equal(("r/s", "Door forced"), (raised.EventCollection.Single().Uid, raised.EventCollection.Single().Description));
    }

    [Fact]
    public async Task The_event_position_is_kept_per_site()
    {
        // A new SQLite file for each run; the Factory below creates a new context on these options
        // whenever the repository asks for one.
        var options = new DbContextOptionsBuilder<ProtegeContext>().UseSqlite($"Data Source={Path.Combine(Directory.CreateTempSubdirectory().FullName, "p.db")}").Options;
        using var repository = new ProtegeRepository(NullLogger<ProtegeContext>.Instance, new Factory(options));
        // A site with no stored position reads 1.
        Assert.Equal(1, await repository.GetProtegeEventId("1", default));
        await repository.UpdateProtegeEventId("1", 12, default);
        // A later update replaces the stored value, and site 2's position is kept apart from site
        // 1's.
        await repository.UpdateProtegeEventId("1", 15, default);
        await repository.UpdateProtegeEventId("2", 4, default);
        Assert.Equal((15L, 4L), (await repository.GetProtegeEventId("1", default), await repository.GetProtegeEventId("2", default)));
    }

    private class Factory(DbContextOptions<ProtegeContext> options) : IDbContextFactory<ProtegeContext>
    {
        public ProtegeContext CreateDbContext() => new(options);
    }
}
