/*
 * Models the v3 state object as arrays of exdev, reader, fpreader and pad entries, plus flags,
 * supply values, disk and log fields, each bound to its snake_case key.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.states;

public record struct StateV3
{
    /// <summary>
    /// An absent key leaves an array null rather than empty.
    /// </summary>
    [JsonPropertyName("exdev")]
    public Exdev[] Exdev { get; set; }

    [JsonPropertyName("reader")]
    public Reader[] Reader { get; set; }

    [JsonPropertyName("fpreader")]
    public Fpreader[] Fpreader { get; set; }

    [JsonPropertyName("pad")]
    public Pad[] Pad { get; set; }

    [JsonPropertyName("cover_on")]
    public bool CoverOn { get; set; }

    [JsonPropertyName("ip_mode")]
    public bool IpMode { get; set; }

    [JsonPropertyName("ip_default")]
    public bool IpDefault { get; set; }

    [JsonPropertyName("fault_supply")]
    public bool FaultSupply { get; set; }

    [JsonPropertyName("fault_internal_supply")]
    public bool FaultInternalSupply { get; set; }

    /// <summary>
    /// Supply readings are kept as the strings the JSON carries, with no parsing to numbers here.
    /// </summary>
    [JsonPropertyName("value_suply")]
    public string ValueSuply { get; set; }

    [JsonPropertyName("value_internal_suply")]
    public string ValueInternalSuply { get; set; }

    [JsonPropertyName("nand")]
    public bool Nand { get; set; }

    [JsonPropertyName("disk_free")]
    public int DiskFree { get; set; }

    [JsonPropertyName("log_severity_level")]
    public int LogSeverityLevel { get; set; }

    /// <summary>
    /// The text form is read apart from LogSeverityLevel, and the two are not checked against each
    /// other.
    /// </summary>
    [JsonPropertyName("log_severity_level_as_sting")]
    public string LogSeverityLevelAsSting { get; set; }
}
