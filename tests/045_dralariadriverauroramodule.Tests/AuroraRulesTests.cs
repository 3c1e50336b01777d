/*
 * Checks two Aurora rules: UdpEvent.Parse turns a comma-separated UTF-8 datagram and a time zone
 * into an event, and AuroraService.DoorStates maps a door's lock, alarm and trouble status to
 * state ids.
 */
using System.Text;
using dralaria.driver.aurora.module.domain;
using dralaria.driver.aurora.module.domain.handlers;
using dralaria.driver.aurora.module.domain.models;

namespace dralaria.driver.aurora.module.tests;

/// <summary>
/// The datagram format and the door status rules that the jobs rest on.
/// </summary>
public class AuroraRulesTests
{
    [Fact]
    public void A_datagram_holds_ten_fields_with_its_time_in_utc()
    {
        // The trailing comma makes the tenth field empty, the time has a colon before its
        // milliseconds and is read in the zone given, here UTC.
        var e = UdpEvent.Parse(Encoding.UTF8.GetBytes("1,105,dd0_0100_rdr0,lb0_0100,LogicBox0,2024-06-30 11:15:15:473,1234,Ann,Lee,"), TimeZoneInfo.Utc);
        // Type code 1 gives the type text, and the first and last name fields are joined with a
        // space into Person.
        Assert.Equal((1, "Access Granted", "dd0_0100_rdr0", "lb0_0100", "LogicBox0", "1234", "Ann Lee"),
            (e.TypeCode, e.Type, e.Device, e.AccessControlUnit, e.Site, e.CredentialNumber, e.Person));
        // Converted to UTC, Date equals the written time to the millisecond.
        Assert.Equal(new DateTime(2024, 6, 30, 11, 15, 15, 473, DateTimeKind.Utc), e.Date.ToUniversalTime());
        // An unmapped type code still parses, with a text naming the code in place of a type name.
        Assert.Equal("Unknown event code 120", UdpEvent.Parse(Encoding.UTF8.GetBytes("120,1,d,a,s,2024-06-30 11:15:15:473,,,,"), TimeZoneInfo.Utc).Type);
        // Eight commas give nine fields, one short of ten, so parsing fails.
        Assert.Throws<FormatException>(() => UdpEvent.Parse(Encoding.UTF8.GetBytes("1,105,dd0,lb0,Site,2024-06-30 11:15:15:473,,,"), TimeZoneInfo.Utc));
        // A day-first date without seconds does not match the time format and fails the same way.
        Assert.Throws<FormatException>(() => UdpEvent.Parse(Encoding.UTF8.GetBytes("1,105,dd0,lb0,Site,30.06.2024 11:15,,,,"), TimeZoneInfo.Utc));
    }

    [Fact]
    public void A_doors_lock_alarm_and_trouble_status_give_its_states()
    {
        // Each status adds one state, in the order lock, alarm, trouble; a normal trouble status
        // adds nothing.
        Assert.Equal(new[] { States.LOCKED, States.NORMAL },
            AuroraService.DoorStates(new AuroraDoor { Status = DoorStatus.Locked, AlarmStatus = DoorAlarmStatus.Normal, TroubleStatus = DoorTroubleStatus.Normal }));
        Assert.Equal(new[] { States.UNLOCKED, States.WARNING, States.TROUBLE_RELAY_ON },
            AuroraService.DoorStates(new AuroraDoor { Status = DoorStatus.Unlocked, AlarmStatus = DoorAlarmStatus.Warning, TroubleStatus = DoorTroubleStatus.DoorRelayOn }));
        // An unknown status sets UNKNOWN alone.
        Assert.Equal(new[] { States.UNKNOWN }, AuroraService.DoorStates(new AuroraDoor()));
    }
}
