/*
 * Tests IxdalinDevice directly against the same FaceServer that ModuleTests starts. Each device is
 * built on that server's port with the module's repository, mapper and provider. The tests cover
 * the stored event cursor, how device events map to driver event ids, the URL of each update
 * request, JSON decoding of a department reply, how cards are encoded when a person is added, and
 * logging in again after a session expires. The root driver from the base setup keeps running
 * alongside.
 */
using AutoMapper;
using System.Text.Json;
using dralaria.boilerplate.data.model;
using dralaria.driver.ixdalin.module.api.requests.account;
using dralaria.driver.ixdalin.module.api.requests.card_format;
using dralaria.driver.ixdalin.module.api.requests.departments;
using dralaria.driver.ixdalin.module.api.requests.facial_recognition_device;
using dralaria.driver.ixdalin.module.api.requests.fingerprint_device;
using dralaria.driver.ixdalin.module.api.requests.interfaces;
using dralaria.driver.ixdalin.module.api.responses.departments;
using dralaria.driver.ixdalin.module.api.responses.events;
using dralaria.driver.ixdalin.module.devices;
using dralaria.driver.ixdalin.module.interfaces;
using dralaria.driver.ixdalin.module.models;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.ixdalin.tests;

/// <summary>
/// The controller logic's rules against the server stand-in: the event cursor, the card encoding and
/// the session.
/// </summary>
public class ProtocolTests : ModuleTests
{
    /// <summary>
    /// Resolved once per test and shared by every device the test builds, so all of them read and
    /// write the same stored cursors.
    /// </summary>
    private IIxdalinRepository _repository = null!;

    public override async Task InitializeAsync()
    {
        // The base setup must run first so that Provider, Server and Port exist.
        await base.InitializeAsync();
        _repository = Provider.CreateScope().ServiceProvider.GetRequiredService<IIxdalinRepository>();
    }

    /// <summary>
    /// The uid keys the stored event cursor, so each test uses its own uid to start without
    /// history.
    /// </summary>
    private IxdalinDevice Device(string uid, string password = "admin") =>
        new("127.0.0.1", Port, "admin", password, uid, _repository, Provider, Provider.GetRequiredService<IMapper>(), NullLogger.Instance);

    /// <summary>
    /// Reads one batch of events past the stored cursor and returns their card numbers in the order
    /// received.
    /// </summary>
    private static async Task<string[]> Cards(IxdalinDevice device) =>
        (await device.GetEvents(default).ToListAsync()).Select(e => e.CardNumber).ToArray();

    [Fact]
    public async Task Events_after_the_stored_cursor_come_oldest_first_and_a_restarted_log_is_not_replayed()
    {
        var device = Device("cursor");
        Assert.Empty(await Cards(device));
        Server.Present("FR-0001", "1");
        Server.Present("FR-0001", "2");
        // A controller seen for the first time reports its last event alone.
        Assert.Equal(["2"], await Cards(device));
        Server.Present("FR-0001", "3");
        Server.Present("FP-0002", "4");
        // Events from both terminals come back oldest first.
        Assert.Equal(["3", "4"], await Cards(device));
        // The cursor has moved past card 4, so a repeated read is empty.
        Assert.Empty(await Cards(device));
        await _repository.UpdateEvent(new IxdalinDBEvent { Uid = "cursor", EventId = 99999 }, default);
        // A stored id above anything the server holds returns nothing old.
        Assert.Empty(await Cards(device));
        Server.Present("FR-0001", "5");
        // A new event is still delivered after that high stored id.
        Assert.Equal(["5"], await Cards(device));
    }

    [Fact]
    public void Driver_event_id_joins_terminal_kind_event_kind_result_and_temperature()
    {
        var mapper = Provider.GetRequiredService<IMapper>();
        // The id is "EVENT_" followed by device type, event type and result, plus "1" for abnormal
        // temperature: 1000, 1, 1, 1 gives EVENT_1000111.
        var admitted = mapper.Map<DriverEvent>(new DeviceEvent { DeviceType = 1000, EventType = 1, EventResult = 1, AbnormalTemperature = true, DeviceSN = "FR-0001" });
        Assert.Equal(("EVENT_1000111", true, "FR-0001"), (admitted.DriverEventID, admitted.AccessIn, admitted.DeviceSerial));
        // Here 1001, 0 and 2 with no temperature flag give EVENT_100102; result 2 is not an
        // admission.
        var rejected = mapper.Map<DriverEvent>(new DeviceEvent { DeviceType = 1001, EventType = 0, EventResult = 2 });
        Assert.Equal(("EVENT_100102", false), (rejected.DriverEventID, rejected.AccessIn));
    }

    [Fact]
    public void Update_requests_are_sent_to_their_own_paths_not_their_base_add_paths()
    {
        IIxdalinBaseRequest[] requests = [new UpdateAccountInfoRequest("t"), new UpdateCardFormatInformationRequest("t"), new UpdatingDepartmentRequest("t", "Office", 3),
            new UpdateFRDeviceRequest("t"), new UpdateFingerprintDeviceRequest("t", 2), new RedownloadFingerprintDevicePersonnelInformationRequest("t", 2)];
        Assert.Equal(["/Api/Account/UpdateAccountInfo", "/Api/CardFormat/UpdateCardFmtInfo", "/Api/Personnel/UpdateDepartmentinfo", "/Api/Device/UpdateDeviceInfo",
            "/Api/FPDevice/UpdateDeviceInfo", "/Api/FPDevice/RedownloadPersonnelFormDevice"], requests.Select(r => r.Url));
    }

    [Fact]
    public void A_department_query_reply_keeps_its_departments()
    {
        // JsonSerializerOptions.Web matches names without case, so "id" fills ID; the extra
        // parentName does not fail the read.
        var reply = JsonSerializer.Deserialize<DepartmentInfosQueryResponse>(
            """{"isSuccess":true,"departmentInfos":[{"id":3,"departmentName":"Office","parentName":"Head office"}]}""", JsonSerializerOptions.Web)!;
        Assert.Equal((3, "Office"), (reply.DepartmentInfos.Single().ID, reply.DepartmentInfos.Single().DepartmentName));
    }

    [Fact]
    public async Task Cards_go_as_32_bit_numbers_in_the_controller_card_format()
    {
        var device = Device("cards");
        Person holder(IIdentifier card) => new Person() with { Uid = card.ToString()!, AccessData = new AccessData([Level.Everywhere], [card]) };
        var wiegand = holder(new Identifier<Wiegand>(new Wiegand(2, 5, 26)));
        // Before the card format is set up the controller refuses the person.
        Assert.False(await device.AddPerson(wiegand, _repository, NullLogger.Instance, default));
        await device.InitializeCardFmts(NullLogger.Instance, null!, default);
        Assert.True(await device.AddPerson(wiegand, _repository, NullLogger.Instance, default));
        // Wiegand facility 2 and number 5 go as (2 << 16) | 5 = 131077.
        Assert.NotNull(Server.Person(((2 << 16) | 5).ToString()));
        // A smart card number must be decimal digits, so "12ab" throws FormatException.
        await Assert.ThrowsAsync<FormatException>(() => device.AddPerson(holder(new Identifier<SmartCard>(new SmartCard(0, "12ab", "", ""))), _repository, NullLogger.Instance, default).AsTask());
        // 4294967296 is 2^32, one past the largest 32-bit unsigned value, so it throws
        // OverflowException.
        await Assert.ThrowsAsync<OverflowException>(() => device.AddPerson(holder(new Identifier<SmartCard>(new SmartCard(0, "4294967296", "", ""))), _repository, NullLogger.Instance, default).AsTask());
    }

    [Fact]
    public async Task An_expired_session_logs_in_again_and_a_wrong_password_is_refused()
    {
        var device = Device("session");
        Assert.True(await device.Authorize(default));
        Assert.True(await device.Heartbeat(default));
        Server.ExpireTokens();
        // After the server drops its tokens, the heartbeat fails and does not log in again.
        Assert.False(await device.Heartbeat(default));
        // A regular request logs in again and succeeds, returning both terminals.
        Assert.Equal(2, (await device.GetDeviceList(true, true, default)).Childs.Count);
        // The new session makes the heartbeat pass again.
        Assert.True(await device.Heartbeat(default));
        Assert.False(await Device("refused", "wrong").Authorize(default));
    }
}
