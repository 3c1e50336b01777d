using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.suprema.module.api;
using dralaria.driver.suprema.module.api.models.audit;
using dralaria.driver.suprema.module.api.models.status;
using dralaria.driver.suprema.module.extensions;
using dralaria.driver.suprema.module.models;
using dralaria.driver.suprema.module.service;

namespace dralaria.driver.suprema.module.tests;

public class SupremaRulesTests
{
    /// <summary>
    /// The packed door status: alarm in the low three bits, 0x10 opened, 0x20 unlocked, the mode in the high byte;
    /// a mode flag replaces the plain LOCK/UNLOCK, alarms come after the open state. Device status 1 is connected,
    /// 0 disconnected, anything else unknown.
    /// </summary>
    [Fact]
    public void Status_words_give_the_unit_states()
    {
        var status = new DeviceStatusV2Response { Rows = [new() { Device_id = 7, Status = 1 }, new() { Device_id = 8, Status = 0 }, new() { Device_id = 9, Status = 5 }] }
            .ToSupremaStatus(new DoorStatusV2Response { Rows = [new() { Door_id = 1, Status = 0x0431 }, new() { Door_id = 2, Status = 0x20 }, new() { Door_id = 3, Status = 0 }] });
        Assert.Equal(["CONNECTED", "DISCONNECTED", "UNKNOWN"], status.Devices.Select(d => d.GetStates().Single()));
        Assert.Equal(["OPEN", "HELD_OPEN", "LOCK_OPERATOR"], status.Doors[0].GetStates());
        Assert.Equal(["CLOSE", "UNLOCK"], status.Doors[1].GetStates());
        Assert.Equal(["CLOSE", "LOCK"], status.Doors[2].GetStates());
        Assert.Equal(["UNKNOWN"], ((SupremaDoorStatus?)null).GetStates());
    }

    /// <summary>
    /// An audit TARGET is "name(id)"; METHOD 1, 3 and 4 (also after a qualifier) add, update and delete.
    /// </summary>
    [Fact]
    public void Audit_records_name_their_target_and_action()
    {
        Assert.True(new AuditRecord { TARGET = "Ann (Lee)(42)" }.TryParseTarget(out var id, out var name));
        Assert.Equal(("42", "Ann (Lee)"), (id, name));
        Assert.False(new AuditRecord { TARGET = "Ann" }.TryParseTarget(out _, out _));
        Assert.Equal([UserAuditAction.Add, UserAuditAction.Update, UserAuditAction.Delete, UserAuditAction.Unknown],
            new[] { "1", "3", "user.4", "9" }.Select(m => new AuditRecord { METHOD = m }.GetUserAuditAction()));
    }

    /// <summary>
    /// An event code's high byte is its main event: a successful verification concerns the device, a door event
    /// (0x5000 to 0x5E00) the doors it lists; the name comes from the code and is cut to 32 characters.
    /// </summary>
    [Theory]
    [InlineData("4102", SupremaEvent.VERIFY_SUCCESS, EventObject.Device, "VERIFY_SUCCESS_CARD")]
    [InlineData("21504", (SupremaEvent)0x5400, EventObject.Door, "FORCED_OPEN")]
    [InlineData("24068", SupremaEvent.UNLOCK_DOOR, EventObject.Door, "UNLOCK_DOOR_BY_OPERATOR")]
    [InlineData("42754", (SupremaEvent)0xA700, EventObject.Device, "BS2_ZONE_ACCESS_DENIED_NET_FAIL")]
    public void Event_codes_give_main_event_object_and_name(string code, SupremaEvent main, EventObject target, string name)
    {
        var row = new api.models.events.EventRow { Index = "5", Event_type_id = new() { Code = code } }.ToWSEvent()!;
        Assert.Equal((main, target, name, 5L), (row.EventTypeId!.MainEvent, row.GetEventObject(), row.EventTypeId.NormalizedName, row.IndexInt));
    }

    /// <summary>
    /// A timezone's intervals become daily schedules in minutes by day (Sunday 0); none gives the whole of day 0.
    /// Object names keep their map key as a suffix within 48 characters.
    /// </summary>
    [Fact]
    public void Timezones_and_names_are_written_in_the_servers_form()
    {
        var day = DateTime.MinValue.Date;
        var timezone = FactoryExtension.CreateTimezone("tz1", 1, "Office", [new TimezoneInterval("i1", "0", ActiveDay.Monday | ActiveDay.Sunday, day.AddHours(8), day.AddHours(17))], [], null);
        string days(Timezone t) => string.Join(" ", t.ToDailySchedules().Select(d => $"{d.Day_index}:{d.Time_segments!.Single().Start_time}-{d.Time_segments!.Single().End_time}"));
        Assert.Equal("0:480-1020 1:480-1020", days(timezone));
        Assert.Equal("0:0-1439", days(timezone with { Intervals = [] }));
        Assert.Equal(new string('n', 43) + "_key1", new string('n', 60).CreateBioStarObjectName("key1"));
        Assert.Equal("key1_key1", "  ".CreateBioStarObjectName("key1"));
    }

    /// <summary>
    /// The user group list counts its rows as a string or a number; a photo held as base64 reads back as the image bytes.
    /// </summary>
    [Fact]
    public async Task Server_data_reads_in_its_sent_form()
    {
        foreach (var total in new[] { "\"2\"", "2" })
            Assert.Equal("2", System.Text.Json.JsonSerializer.Deserialize<api.models.UserGroupSearchResponse>(
                $"{{\"UserGroupCollection\":{{\"total\":{total},\"rows\":[]}}}}", api.client.BioStarJsonOptions.Default)!.UserGroupCollection.Total.ToString());
        var photo = new service.data_providers.Photo("/9j/");
        Assert.Equal(new byte[] { 0xFF, 0xD8, 0xFF }, photo.GetBinary().ToArray());
        Assert.Equal(new byte[] { 0xFF, 0xD8, 0xFF }, (await photo.GetBinaryAsync()).ToArray());
    }
}
