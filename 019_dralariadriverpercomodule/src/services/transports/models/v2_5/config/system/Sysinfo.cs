/*
 * Maps a sysinfo JSON reply for System.Text.Json. The top-level object holds an "answer" object
 * and a "sysinfo" object with product, default network and version strings. Because all three
 * types are record structs, a missing nested object yields empty fields, not null.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.system;

public record struct Sysinfo
{
    [JsonPropertyName("answer")]
    public SysinfoAnswer Answer { get; init; }

    [JsonPropertyName("sysinfo")]
    public SysInfoBody Body { get; init; }
}

public record struct SysinfoAnswer
{
    [JsonPropertyName("sysinfo")]
    public string Sysinfo { get; set; }
}

public record struct SysInfoBody
{
    [JsonPropertyName("Product")]
    public string Product { get; init; }

    /// <summary>
    /// The JSON keys here contain spaces and capitals, so each attribute must match the incoming
    /// text exactly or the property stays null.
    /// </summary>
    [JsonPropertyName("Gateway default")]
    public string GatewayDefault { get; init; }

    [JsonPropertyName("IP default")]
    public string IPDefault { get; init; }

    [JsonPropertyName("MAC")]
    public string MAC { get; init; }

    [JsonPropertyName("Version app")]
    public string VersionApp { get; init; }

    [JsonPropertyName("Mask default")]
    public string MaskDefault { get; init; }

    [JsonPropertyName("Version web")]
    public string VersionWeb { get; init; }
}
