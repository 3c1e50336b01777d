/*
 * Tests AclEntryDto.AccessCheck, where an entry pairs an identifier with code, type and optional
 * validity and an object signature with a schedule stored as a JObject. Each request asks for the
 * same code and signature at a fixed moment, and the result carries an outcome and serialized
 * reason strings.
 */
using Brivimex.Schedule;
using Newtonsoft.Json.Linq;
using NodaTime;
using Xunit;

namespace Brivimex.AccessControl.Tests;

public class AccessCheckTests
{
    /// <summary>
    /// The validity intervals below are placed relative to this fixed moment.
    /// </summary>
    private static readonly LocalDateTime Now = new(2026, 12, 13, 10, 0);

    private static IdentifierAccessCheckRequestDto Request(Direction? direction = null) => new()
    {
        Timestamp = Now,
        IdentifierCode = "0A0B0C0D",
        IdentifierType = IdentifierType.Card,
        ObjectSignature = "node/ap/door",
        Direction = direction
    };

    private static AclEntryDto Entry(AccessSchedule schedule, LocalDateTimeInterval? validity = null) => new()
    {
        Identifier = new Identifier { Code = "0A0B0C0D", Type = IdentifierType.Card, Validity = validity },
        ObjectSignature = "node/ap/door",
        Schedule = JObject.FromObject(schedule)
    };

    [Fact]
    public void IdentifierInScheduleAndValidityIsAllowed()
    {
        var result = Entry(AccessSchedule.Always, new LocalDateTimeInterval(Now.PlusDays(-1), Now.PlusDays(1))).AccessCheck(Request());

        Assert.Equal(IdentifierAccessCheckResultType.Allowed, result.Result);
        // The key of an entry without validity equals the result's key, so the key does not depend
        // on validity.
        Assert.Equal(Entry(AccessSchedule.Always).KeyGet(), result.KeyGet());
    }

    [Fact]
    public void UnknownIdentifierIsDenied()
    {
        // AccessCheck is called as an extension method on a null entry, which gives Denied with
        // the unknown-identifier reason.
        var result = default(AclEntryDto)!.AccessCheck(Request());

        Assert.Equal(IdentifierAccessCheckResultType.Denied, result.Result);
        Assert.Contains(IdentifierAccessCheckReasonType.IdentifierUnknown.ToSerializationString(), result.Reasons);
    }

    [Fact]
    public void ExpiredIdentifierIsDeniedForValidityBeforeSchedule()
    {
        var result = Entry(AccessSchedule.Never, new LocalDateTimeInterval(Now.PlusDays(-2), Now.PlusDays(-1))).AccessCheck(Request());

        Assert.Equal(IdentifierAccessCheckResultType.Denied, result.Result);
        // Validity ended one day earlier and the schedule is Never, yet only the validity reason
        // is listed, so validity is checked before the schedule.
        Assert.Equal([IdentifierAccessCheckReasonType.IdentifierValidity.ToSerializationString()], result.Reasons);
    }

    [Fact]
    public void SecondDirectionFallsBackToTheFirstSchedule()
    {
        var entry = Entry(AccessSchedule.Never);

        Assert.Equal(IdentifierAccessCheckResultType.Denied, entry.AccessCheck(Request(Direction.Direction1)).Result);
        entry.PropertiesSecondary = new AclEntryPropertiesDto { Schedule = AccessSchedule.Always };
        // Once PropertiesSecondary is set, a Direction1 request is judged by its Always schedule
        // instead of the primary Never.
        Assert.Equal(IdentifierAccessCheckResultType.Allowed, entry.AccessCheck(Request(Direction.Direction1)).Result);
    }
}
