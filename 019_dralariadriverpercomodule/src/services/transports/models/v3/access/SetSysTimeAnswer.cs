/*
 * Models a reply in which both "set" and "systime" are read as strings, unlike SetSysTimeMessage,
 * where "systime" is an object holding a long.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct SetSysTimeAnswer
{
    [JsonPropertyName("set")]
    public string Set { get; set; }

    [JsonPropertyName("systime")]
    public string SysTime { get; set; }

    public SetSysTimeAnswer(string Set, string SysTime)
    {
        this.Set = Set;
        this.SysTime = SysTime;
    }

    public readonly void Deconstruct(out string Set, out string SysTime)
    {
        Set = this.Set;
        SysTime = this.SysTime;
    }
}
