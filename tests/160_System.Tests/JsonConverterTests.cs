/*
 * Tests the JSON helpers built on Newtonsoft.Json. Converters chosen by attribute handle offsets
 * with milliseconds, date-only values and ISO 8601 durations, alongside NodaTime dates,
 * OptionalValue, primitive roots and dotted property paths. The last test class checks hex string
 * conversion in both directions.
 */
using System.Json.Serialization;
using System.Json.Serialization.ISO8601;
using Newtonsoft.Json;
using NodaTime;
using Xunit;

namespace System.Tests;

public class JsonConverterTests
{
    /// <summary>
    /// Each property chooses its converter through an attribute; Local has none, so its format
    /// comes from the settings ToJsonString applies.
    /// </summary>
    private class Stamped
    {
        [JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))] public DateTimeOffset At { get; set; }
        [JsonConverter(typeof(DateConverter))] public DateTime? Day { get; set; }
        [JsonConverter(typeof(TimeSpanISO8601JsonConverter))] public TimeSpan Period { get; set; }
        public LocalDate Local { get; set; }
    }

    [Fact]
    public void DatesAndDurationsWriteAndReadAsISO8601()
    {
        var value = new Stamped { At = new DateTimeOffset(2026, 3, 7, 9, 5, 1, 120, TimeSpan.FromHours(2)), Day = new DateTime(2026, 3, 7), Period = TimeSpan.FromMinutes(90), Local = new LocalDate(2026, 12, 31) };

        var json = value.ToJsonString();
        var back = json.FromJson<Stamped>();

        // The 120 ms are written as ".12" with the trailing zero dropped, and 90 minutes become
        // PT1H30M.
        Assert.Equal("{\"At\":\"2026-03-07T09:05:01.12+02:00\",\"Day\":\"2026-03-07\",\"Period\":\"PT1H30M\",\"Local\":\"2026-12-31\"}", json);
        Assert.Equal((value.At, value.Day, value.Period, value.Local), (back.At, back.Day, back.Period, back.Local));
    }

    /// <summary>
    /// Day accepts only date-only text, so a value with a time part or a number throws.
    /// </summary>
    [Theory]
    [InlineData("{\"Day\":\"2026-03-07T10:00:00\"}")]
    [InlineData("{\"Day\":12}")]
    public void DateNotInItsPatternIsRejected(string json)
        => Assert.ThrowsAny<Exception>(() => json.FromJson<Stamped>());

    [Fact]
    public void NullDateReadsIntoNullable()
        => Assert.Null("{\"Day\":null}".FromJson<Stamped>().Day);

    [Fact]
    public void EmptyOptionalWritesNullAndReadsBackEmpty()
    {
        // The int converts implicitly; Undefined is written as null and read back as Undefined, so
        // the lists compare equal.
        var values = new List<OptionalValue<int>> { 5, OptionalValue<int>.Undefined };

        var json = values.ToJsonString();

        Assert.Equal("[5,null]", json);
        Assert.Equal(values, json.FromJson<List<OptionalValue<int>>>());
    }

    [Fact]
    public void PrimitiveRootsAndPropertyPathsRead()
    {
        Assert.Equal("text", (string)"\"text\"".FromJson());
        // The dotted path "a.b" selects the nested value before it is converted to int.
        Assert.Equal(5, "{\"a\":{\"b\":5}}".FromJson<int>("a.b"));
    }
}

public class HexTests
{
    [Theory]
    [InlineData("0A1b", new byte[] { 0x0A, 0x1B })]
    [InlineData("FFa0", new byte[] { 0xFF, 0xA0 })]
    public void HexOfEitherCaseReadsAndWritesBackUppercase(string hex, byte[] bytes)
    {
        Assert.Equal(bytes, Hex.HexStringToByteArray(hex));
        // Input of either case reads to the same bytes, but output is always uppercase.
        Assert.Equal(hex.ToUpperInvariant(), bytes.ToHexString());
    }

    [Fact]
    public void NonHexCharacterIsRejected()
        => Assert.Throws<InvalidOperationException>(() => Hex.HexStringToByteArray("0G"));
}
