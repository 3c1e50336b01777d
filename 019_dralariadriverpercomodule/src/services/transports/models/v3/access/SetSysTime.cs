/*
 * Builds a request in which SetSysTimeMessage pairs a string under "set" with a SysTime that wraps
 * a long under "time", so it serializes as {"set": ..., "systime": {"time": n}}.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct SysTime
{
    /// <summary>
    /// The value is passed through as a raw long, with no unit conversion applied here.
    /// </summary>
    [JsonPropertyName("time")]
    public long Value { get; set; }

    public SysTime(long Value)
    {
        this.Value = Value;
    }

    public readonly void Deconstruct(out long Value)
    {
        Value = this.Value;
    }
}

public record struct SetSysTimeMessage
{
    [JsonPropertyName("set")]
    public string Set { get; set; }

    [JsonPropertyName("systime")]
    public SysTime SysTime { get; set; }

    public SetSysTimeMessage(string Set, SysTime SysTime)
    {
        this.Set = Set;
        this.SysTime = SysTime;
    }

    public readonly void Deconstruct(out string Set, out SysTime SysTime)
    {
        Set = this.Set;
        SysTime = this.SysTime;
    }
}
