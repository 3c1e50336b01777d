/*
 * Checks three behaviours of the Axis module: the event cursor an AxisDevice keeps for its
 * controller, how the repository handles a person stored twice for one controller, and the text
 * calendar a Timezone is converted to. The device test builds an AxisDevice directly on the Port,
 * Provider and Controller that the ModuleTests base supplies, using a repository resolved from a
 * new scope.
 */
using System.Net;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.axis.module.devices;
using dralaria.driver.axis.module.interfaces;
using dralaria.driver.axis.module.models;
using dralaria.driver.axis.module.services;
using dralaria.driver.axis.module.utils;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.axis.tests;

/// <summary>
/// The event cursor kept per controller, which the event job rests on.
/// </summary>
public class ProtocolTests : ModuleTests
{
    [Fact]
    public async Task A_new_controller_starts_at_its_last_event_and_later_events_come_oldest_first()
    {
        var repository = Provider.CreateScope().ServiceProvider.GetRequiredService<IAxisRepository>();
        var device = new AxisDevice(IPAddress.Loopback, Port, "root", "pass", "cursor", repository, NullLogger.Instance, Provider);
        var localizer = Provider.GetRequiredService<IStringLocalizer<AxisDriver>>();
        // Each call reads the device's pending events and keeps only their card numbers. Reading
        // also moves the cursor, so two calls in a row with no new events give an empty array the
        // second time.
        async Task<string?[]> cards() => (await device.GetEvents(localizer, default).ToListAsync()).Select(e => e.CardNumber).ToArray();
        Controller.Present(3, "1");
        Controller.Present(3, "2");
        // Two events were presented before the first read, yet only the newer one, "2", comes
        // back. A controller read for the first time starts at its last event instead of replaying
        // its history.
        Assert.Equal(["2"], await cards());
        Assert.Empty(await cards());
        Controller.Present(3, "3");
        Controller.Present(3, "4");
        // Events presented after that come back in the order they were presented, oldest first.
        Assert.Equal(["3", "4"], await cards());
    }

    [Fact]
    public async Task A_person_added_again_is_stored_with_the_controller_user_it_got_last()
    {
        var repository = Provider.CreateScope().ServiceProvider.GetRequiredService<IAxisRepository>();
        await repository.UpdatePerson(new AxisDBPerson { Uid = "p", UserId = "user-1", ControllerUid = "c" }, default);
        // Both writes share Uid and ControllerUid, so the second must update the stored row rather
        // than add another. GetPerson looks up by that same pair and returns the UserId of the
        // last write.
        await repository.UpdatePerson(new AxisDBPerson { Uid = "p", UserId = "user-2", ControllerUid = "c" }, default);
        Assert.Equal("user-2", (await repository.GetPerson("p", "c", default)).UserId);
    }
}

/// <summary>
/// The calendar a time zone is uploaded as.
/// </summary>
public class CalendarTests
{
    [Fact]
    public void A_time_zone_is_sent_as_a_weekly_calendar_of_its_days()
    {
        // A single interval, active Mondays and Wednesdays from 08:00 to 12:00, with no exceptions
        // and no extra data. Its start day is itself a Monday, so DTSTART and DTEND are the
        // interval's own times.
        var office = new Timezone("tz", 1, "Office", [new TimezoneInterval("i", "Morning", ActiveDay.Monday | ActiveDay.Wednesday,
            new DateTime(2026, 1, 5, 8, 0, 0), new DateTime(2026, 1, 5, 12, 0, 0))], [], new Dictionary<string, object>());
        var calendar = office.ConvertTimeZoneToSchedule();
        Assert.StartsWith("BEGIN:VCALENDAR\r\n", calendar);
        // The event carries the interval name as SUMMARY and its times as floating local DTSTART
        // and DTEND with no zone suffix. The active days become a weekly RRULE with BYDAY in the
        // order MO,WE, and every line ends in CRLF as iCalendar requires.
        Assert.Contains("SUMMARY:Morning\r\nDTSTART:20260105T080000\r\nDTEND:20260105T120000\r\nRRULE:FREQ=WEEKLY;BYDAY=MO,WE\r\n", calendar);
        Assert.EndsWith("END:VEVENT\r\nEND:VCALENDAR\r\n", calendar);
    }
}
