/*
 * Checks value semantics: IdentifierCode equality against bytes and their hex text, distinct
 * MandatorySecurityScope constants, clone equality and hash of EventData, and the description of a
 * well-known id.
 */
using System.Json.Serialization;
using Brivimex.AccessControl;
using Brivimex.Event.Verbalized;
using Brivimex.Security;
using Brivimex.WellKnown;
using Xunit;

namespace Brivimex.Tests;

public class ValueTests
{
    [Fact]
    public void IdentifierCodeMatchesTheBytesItWasBuiltFrom()
    {
        var bytes = new byte[] { 0x12, 0x34, 0x56, 0x78 };
        var code = new IdentifierCode(bytes);

        Assert.True(code.Equals(bytes));
        Assert.True(code.Equals("12345678"));
        Assert.Equal(0, code.CompareTo(bytes));
        // A shorter array holding the same leading bytes is not equal, so matching a prefix is not
        // enough.
        Assert.False(code.Equals(new byte[] { 0x12, 0x34, 0x56 }));
    }

    [Fact]
    public void AllowAnyScopeDiffersFromAllowNone()
        => Assert.NotEqual(MandatorySecurityScope.Any, MandatorySecurityScope.None);

    [Fact]
    public void EventDataEqualsItsClone()
    {
        var data = "{\"title\":\"t\",\"items\":[{\"type\":\"door:state\",\"value\":5}]}".FromJson<EventData>();

        Assert.Equal(data, data.Clone());
        // Equal hashes keep a clone consistent with the original in hash-based collections.
        Assert.Equal(data.GetHashCode(), data.Clone().GetHashCode());
    }

    [Fact]
    public void KnownAccessScheduleIsDescribedByItsTitle()
        => Assert.Equal(["[Brivimex] Access schedule: anytime"], WellKnownIds.AccessSchedule.GetAllKnownDescriptions(System.Globalization.CultureInfo.InvariantCulture));
}
