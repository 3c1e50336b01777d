/*
 * Describes device system information. Its properties are init-only, so they are set only during
 * deserialization or in an object initializer.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.config.system;

public readonly record struct SysInfoBody
{
    [JsonPropertyName("Product")]
    public string? Product { get; init; }
    
    /// <summary>
    /// These JSON keys contain spaces and capitals and must match the reply exactly, since name
    /// matching is case-sensitive by default.
    /// </summary>
    [JsonPropertyName("Gateway default")]
    public string? GatewayDefault { get; init; }
    
    [JsonPropertyName("IP default")]
    public string? IPDefault { get; init; }
    
    [JsonPropertyName("MAC")] 
    public string? MAC { get; init; }
    
    [JsonPropertyName("Version app")] 
    public string? VersionApp { get; init; }
    
    [JsonPropertyName("Mask default")] 
    public string? MaskDefault { get; init; }

    [JsonPropertyName("Version web")] 
    public string? VersionWeb { get; init; }
}
