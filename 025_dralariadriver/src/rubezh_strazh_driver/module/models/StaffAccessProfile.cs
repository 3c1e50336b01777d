/*
 * JSON models for access schedules: a profile with an optional from/to range, a yearly calendar
 * whose days are kept as raw tokens, and interval lists per day type.
 */
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public class StaffAccessProfile
{
    /// <summary>
    /// DefaultValueHandling.Ignore omits from and to when they are 0 on serialization, so 0 and an
    /// absent value read back the same.
    /// </summary>
    [JsonProperty("from", Required = Required.Default, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public long From { get; set; }
    
    [JsonProperty("to", Required = Required.Default, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public long To { get; set; }
    
    [JsonProperty("uuid", Required = Required.Always)]
    public string Uuid { get; set; } = string.Empty;
}

public class RubezhCalendar
{
    [JsonProperty("year", Required = Required.Always)]
    public int Year { get; set; }

    /// <summary>
    /// Day entries are kept as untyped JTokens keyed by string, so their shape is checked only by
    /// whatever code reads them.
    /// </summary>
    [JsonProperty("calendar", Required = Required.Always)]
    public IDictionary<string, Newtonsoft.Json.Linq.JToken> Days { get; set; } = new Dictionary<string, Newtonsoft.Json.Linq.JToken>();
}

public class AccessInterval
{
    [JsonProperty("from", Required = Required.Always)]
    public string From { get; set; } = string.Empty;

    [JsonProperty("to", Required = Required.Always)]
    public string To { get; set; } = string.Empty;
}

public class AccessIntervals
{
    /// <summary>
    /// The JSON keys are the digits 0 to 3, each mapped to one day type, and all four must be
    /// present.
    /// </summary>
    [JsonProperty("0", Required = Required.Always)]
    public ICollection<AccessInterval> Holiday { get; set; } = new List<AccessInterval>();

    [JsonProperty("1", Required = Required.Always)]
    public ICollection<AccessInterval> WorkingDay { get; set; } = new List<AccessInterval>();

    [JsonProperty("2", Required = Required.Always)]
    public ICollection<AccessInterval> ShortDay { get; set; } = new List<AccessInterval>();

    [JsonProperty("3", Required = Required.Always)]
    public ICollection<AccessInterval> SpecialDay { get; set; } = new List<AccessInterval>();
}
