using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.honeywell.module.consts;

/// <summary>
/// Represents the configuration for the Honeywell driver.
/// </summary>
public record HoneywellConfiguration([property: JsonPropertyName("Panels")] List<HoneywellMAC> Panels);

/// <summary>
/// Represents a MAC address and its associated partitions.
/// </summary>
public record HoneywellMAC([property: JsonPropertyName("StrMac")] string StrMac,
                           [property: JsonPropertyName("Partitions")] List<HoneywellPartitions> Partitions);

/// <summary>
/// Represents a group of Honeywell partitions.
/// </summary>
public record HoneywellPartitions([property: JsonPropertyName("Partitions")] List<HoneywellZone> Partitions);
