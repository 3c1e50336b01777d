/*
 * Shapes for time zone replies, access intervals grouped by day type, and yearly calendars.
 * Offset, both interval bounds, every day-type list, the year and the calendar map are required on
 * read.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace dralaria.driver.rubezh_strazh.api;

public class TimezonesResponse
{
    [JsonProperty("name", Required = Required.Default)]
    public string? Name { get; set; }

    /// <summary>
    /// Required int; this class records no unit.
    /// </summary>
    [JsonProperty("offset", Required = Required.Always)]
    public int Offset { get; set; }

    [JsonProperty("offset_string", Required = Required.Default)]
    public string? OffsetString { get; set; }

}

public class AccessInterval
{
    [JsonProperty("from", Required = Required.Always)]
    public string From { get; set; }

    [JsonProperty("to", Required = Required.Always)]
    public string To { get; set; }

}

/// <summary>
/// Day types are keyed by the JSON strings "0" to "3" and mapped to holiday, working, short and
/// special day. Each list must be present even when empty, because a missing or null key throws.
/// </summary>
public class AccessIntervals
{
    [JsonProperty("0", Required = Required.Always)]
    public ICollection<AccessInterval> Holiday { get; set; } = [];

    [JsonProperty("1", Required = Required.Always)]
    public ICollection<AccessInterval> WorkingDay { get; set; } = [];

    [JsonProperty("2", Required = Required.Always)]
    public ICollection<AccessInterval> ShortDay { get; set; } = [];

    [JsonProperty("3", Required = Required.Always)]
    public ICollection<AccessInterval> SpecialDay { get; set; } = [];

}

public class RubezhCalendar
{
    [JsonProperty("year", Required = Required.Always)]
    public int Year { get; set; }

    /// <summary>
    /// Days are kept as raw JToken values keyed by string, so each entry must be read and converted
    /// by the caller. Deserialization fills in the default empty dictionary.
    /// </summary>
    [JsonProperty("calendar", Required = Required.Always)]
    public IDictionary<string, JToken> Days { get; set; } = new Dictionary<string, JToken>();

}
